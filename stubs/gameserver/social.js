// Leaderboards (rankpk, ranklv), missions (getmissions, donemission), the gear lottery (chouzb),
// mail and teams (getmails, donemails, zudui, quitteam) of the server stand-in.
'use strict';

// Missions: progress read from the account; `done` in the reply means the reward was claimed.
const MISSIONS = [
  { ID: 1, title: '历练', name: '初入江湖', goal: '等级达到5级', need: 5, cur: (acc) => acc.lv, reward: { diamond: 50 } },
  { ID: 2, title: '收集', name: '神兵在手', goal: '拥有1件装备', need: 1,
    cur: (acc, ctx) => ctx.gear.bag(acc).length + ctx.gear.worn(acc).length, reward: { points: 200 } },
  { ID: 3, title: '财富', name: '小有积蓄', goal: '金币达到500', need: 500, cur: (acc) => acc.points, reward: { diamond: 20 } },
];
const MONEY = { diamond: '钻石', points: '金币' };
const rewardText = (r) => Object.keys(r).map((k) => r[k] + ' ' + MONEY[k]).join('、');
const pay = (acc, r) => { for (const k of Object.keys(r)) acc[k] += r[k]; };

// Lottery: diamonds per draw and the rarities it can give.
const DRAWS = { 100: [0, 0, 1, 1, 2], 1000: [2, 2, 3] };

// Mail kinds: leibie 0 notice (no buttons), 1 reward, 2 team invitation.
let nextMail = 1;
const mails = (acc) => (acc.mails = acc.mails || [{ ID: nextMail++, leibie: 1, des: '新手礼包：500 金币', reward: { points: 500 } }]);
const notice = (acc, des) => mails(acc).push({ ID: nextMail++, leibie: 0, des });
const names = (team) => team.members.map((m) => m.name).join('、');

module.exports = (ctx) => {
  const rankEntry = (acc) => {
    const r = ctx.roleInfo(acc);
    delete r.userid;
    r.zb = ctx.gear.worn(acc).map(ctx.gear.bagEntry);
    return r;
  };
  const ranking = (compare) => [...ctx.accounts.byName.values()].sort(compare).map(rankEntry);
  ctx.on('rankpk', (sock) => sock.emit('rankpkRes', { data: ranking((a, b) => ctx.stats(b).zhanli - ctx.stats(a).zhanli) }));
  ctx.on('ranklv', (sock) => sock.emit('ranklvRes', { data: ranking((a, b) => b.lv - a.lv || b.exp - a.exp) }));

  const claimed = (acc) => (acc.missions = acc.missions || {});
  const progress = (acc, m) => m.goal + ' (' + Math.min(m.cur(acc, ctx), m.need) + '/' + m.need + ')';
  ctx.on('getmissions', (sock, acc) => sock.emit('getmissionsRes', {
    data: MISSIONS.map((m) => ({ ID: m.ID, title: m.title, name: m.name, tu: 'mission_' + m.ID, done: !!claimed(acc)[m.ID],
      des: progress(acc, m) + (m.cur(acc, ctx) >= m.need && !claimed(acc)[m.ID] ? ' 可领取' : '') + '  奖励：' + rewardText(m.reward) })),
  }));
  ctx.on('donemission', (sock, acc, data) => {
    const m = MISSIONS.find((x) => x.ID === Number(data.mid));
    const fail = (err) => sock.emit('donemissionRes', { data: { success: 0, err } });
    if (!m) return fail('没有这个任务');
    if (claimed(acc)[m.ID]) return fail('任务【' + m.name + '】的奖励已经领取过了');
    if (m.cur(acc, ctx) < m.need) return fail('任务【' + m.name + '】尚未完成：' + progress(acc, m));
    claimed(acc)[m.ID] = true;
    pay(acc, m.reward);
    sock.emit('donemissionRes', { data: { success: 1, des: '完成任务【' + m.name + '】，获得 ' + rewardText(m.reward) } });
  });

  ctx.on('chouzb', (sock, acc, data) => {
    const price = Number(data.price), rates = DRAWS[price];
    if (!rates) return sock.emit('chouzbRes', { success: 0, err: '没有这种抽奖' });
    if (acc.diamond < price) return sock.emit('chouzbRes', { success: 0, err: '钻石不足，抽奖需要 ' + price + ' 钻石' });
    acc.diamond -= price;
    const t = ctx.gear.TEMPLATES[Math.random() * ctx.gear.TEMPLATES.length | 0];
    const p = ctx.gear.make(acc, { buwei: t.buwei, name: t.name, lv: acc.lv, rate: rates[Math.random() * rates.length | 0] });
    sock.emit('chouzbRes', { success: 1, data: { jiangli_zb: ctx.gear.ss(p, { ID: p.zbbagid, type: p.type,
      zbbagid: p.zbbagid, name: p.name, buwei: p.buwei, tu: p.tu, needlv: p.needlv, sellprice: p.sellprice, map: p.map,
      story: '花费 ' + price + ' 钻石抽奖所得' }) } });
  });

  ctx.on('getmails', (sock, acc) =>
    sock.emit('getmailsRes', { data: mails(acc).map((m) => ({ ID: m.ID, des: m.des, leibie: m.leibie })) }));
  ctx.on('donemails', (sock, acc, data) => {
    const box = mails(acc), m = box.find((x) => x.ID === Number(data.mid)), yes = Number(data.confirm) === 1;
    const reply = (note) => sock.emit('donemailsRes', { data: { note } });
    if (!m) return reply('邮件不存在');
    if (m.leibie === 2 && yes) {
      const from = ctx.accounts.byName.get(m.from);
      if (acc.team) return reply('你已经在队伍中，请先退出队伍');
      const team = from.team || (from.team = { members: [from] });
      team.members.push(acc);
      acc.team = team;
      notice(from, '【' + acc.name + '】接受了你的组队邀请，队员：' + names(team));
    } else if (m.leibie === 2) notice(ctx.accounts.byName.get(m.from), '【' + acc.name + '】拒绝了你的组队邀请');
    box.splice(box.indexOf(m), 1);
    if (m.leibie === 1 && yes) pay(acc, m.reward);
    reply(m.leibie === 2 ? (yes ? '你加入了【' + m.from + '】的队伍，队员：' + names(acc.team) : '你拒绝了【' + m.from + '】的组队邀请')
      : yes ? '领取了 ' + rewardText(m.reward) : '邮件已删除');
  });

  ctx.on('zudui', (sock, acc, data) => {
    const name = String(data.name || ''), to = ctx.accounts.byName.get(name);
    if (!to) return ctx.popup(sock, '没有名为【' + name + '】的玩家');
    if (to === acc) return ctx.popup(sock, '不能邀请自己');
    if (acc.team && acc.team === to.team) return ctx.popup(sock, '【' + name + '】已在你的队伍中');
    mails(to).push({ ID: nextMail++, leibie: 2, from: acc.name, des: '【' + acc.name + '】邀请你加入队伍' });
    ctx.popup(sock, '已向【' + name + '】发出组队邀请');
  });
  ctx.on('quitteam', (sock, acc) => {
    const team = acc.team;
    if (!team) return sock.emit('quitteamRes', { data: { msg: '你不在队伍中' } });
    team.members.splice(team.members.indexOf(acc), 1);
    acc.team = null;
    const disbanded = team.members.length === 1;
    for (const m of team.members) notice(m, '【' + acc.name + '】离开了队伍' + (disbanded ? '，队伍已解散' : ''));
    if (disbanded) team.members[0].team = null;
    sock.emit('quitteamRes', { data: { msg: '你离开了队伍' } });
  });
};
