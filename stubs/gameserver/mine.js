// Mines, sects, bosses and cross-server fights of the server stand-in: getchengchis, wakuang, the mine fight
// (daguai with a mine id → gongchengRes), kuangnews; getzongmens and the sect actions; getboss and the boss
// fight (daguai with a boss id → dabossRes); getkuaqu and the cross-server fight (daguai with leibie → kuaquRes).
'use strict';

// Mines: guaiid -2..-8 (Res_daguaiRes's mine range), the ore, the points a dig pays per mine held, the guard.
const MINES = [['青铜矿', '铜矿石', 10, 1], ['铁矿', '铁矿石', 20, 5], ['银矿', '银矿石', 30, 10], ['金矿', '金矿石', 45, 15],
  ['灵石矿', '灵石', 60, 20], ['玄晶矿', '玄晶', 80, 25], ['龙脉', '龙晶', 100, 30]]
  .map(([name, ziyuanname, num, lv], i) => ({ guaiid: -2 - i, name, ziyuanname, num, lv, holder: null }));
// Bosses: how many stand until the last is slain, then they come back after BOSS_RESPAWN ms.
const BOSSES = [
  { guaiid: 101, name: '山大王', lv: 1, hp: 200, gongji: 18, fangyu: 5, exp: 80, rate: 1, max: 3 },
  { guaiid: 102, name: '千年树妖', lv: 10, hp: 3000, gongji: 90, fangyu: 40, exp: 600, rate: 2, max: 2 },
  { guaiid: 103, name: '冰龙王', lv: 30, hp: 20000, gongji: 400, fangyu: 150, exp: 3000, rate: 3, max: 1 },
].map((b) => ({ ...b, num: b.max, back: 0 }));
const BOSS_RESPAWN = 60000;
// Champions of other servers (leibie 2); roles of this server are leibie 1 with their account id.
// The cross-server screen has nine cards (ClickBtn_enemyChoice_1.._9): the nearest roles, then champions fill them.
const CARDS = 9;
const CHAMPIONS = [['二区·青云弟子', 3, 1], ['三区·昆仑刀客', 2, 6], ['五区·蜀山掌门', 3, 15], ['六区·天山剑客', 1, 3],
  ['七区·峨眉佛子', 4, 5], ['八区·武当道人', 3, 8], ['九区·少林武僧', 2, 10], ['十区·华山剑客', 1, 12], ['十一区·衡山掌门', 4, 20]]
  .map(([name, zhiye, lv], i) => ({ id: i + 1, name, zhiye, lv, useskills: [zhiye * 100 + 1, zhiye * 100 + 2] }));
const SECT_BUFF = ['攻击+5%', '攻击+10%', '攻击+15%', '攻击+20%', '攻击+25%'];
const BUFF_COST = 100, BAG_MAX = 30, RATE = ['普通', '精良', '混元', '神器'];

module.exports = (ctx) => {
  const sects = [];
  let nextZid = 1;
  const sectOf = (acc) => sects.find((z) => z.zID === acc.zongmen);
  const buffName = (z) => (z.buff ? '行会增益Lv' + z.buff + '：' + SECT_BUFF[z.buff - 1] : '');
  // A role as a fighter, with its sect's attack buff.
  const fighter = (acc) => {
    const f = ctx.fighter(acc), z = sectOf(acc);
    if (z && z.buff) f.gongji = Math.round(f.gongji * (1 + z.buff * 0.05));
    return f;
  };
  const npc = (name, lv, hp, gongji, fangyu) => ({ name, hp, mp: 0, gongji, fangyu, mingzhong: 80 + lv, shanbi: lv,
    baoji: lv + 5, skills: [] });
  // A fight's reply (init, rounds, result); a win with exp adds the rewards and a piece of gear named gearName.
  function play(acc, u, map, exp, lv, tu, gearName, gearRate) {
    const me = fighter(acc), f = ctx.fight(me, u);
    const res = { success: true, g_win: f.g_win, init: [{ hp: me.hp, mp: me.mp },
      { hp: u.hp, mp: u.mp, exp, map, name: u.name, tu }], zhandou: f.zhandou, g_hp_after_fight: f.g_hp_after_fight,
    lvup: false, note: '' };
    if (f.g_win === 1 && exp) {
      Object.assign(res, ctx.reward(acc, exp, lv));
      if (gearName && ctx.gear.bag(acc).length < BAG_MAX) {
        const buwei = 1 + Math.floor(Math.random() * 6);
        const p = ctx.gear.make(acc, { buwei, lv, rate: gearRate, name: gearName + '·' + ctx.gear.slotName(buwei) });
        res.jiangli.zb.push(ctx.gear.ss(p, { id: p.zbbagid, name: p.name, buwei, tu: p.tu, map: p.map, rate: p.rate,
          max: p.max, min: p.min, sellprice: p.sellprice, needlv: p.needlv, lv: p.lv, fumo: p.fumo, zbbagid: p.zbbagid }));
      }
    }
    return res;
  }
  const fail = (err) => ({ data: { success: false, err } });

  // ---- mines ----
  ctx.on('getchengchis', (sock) => sock.emit('getchengchisRes', {
    data: MINES.map((m) => ({ guaiid: m.guaiid, name: m.name + '【' + (m.holder ? m.holder.name : '无主') + '】',
      ziyuanname: m.ziyuanname, num: m.num })),
  }));

  // A dig pays the holder the yield of every mine it holds.
  ctx.on('wakuang', (sock, acc) => {
    const held = MINES.filter((m) => m.holder === acc);
    if (!held.length) return sock.emit('wakuangRes', { data: { note: '你还没有占领矿洞，攻占矿洞后才能挖矿' } });
    const gain = held.reduce((s, m) => s + m.num, 0);
    acc.points += gain;
    sock.emit('wakuangRes', { data: { note: '挖矿获得' + held.map((m) => m.ziyuanname).join('、') + '，折合' + gain + '金币' } });
  });

  ctx.on('kuangnews', (sock, acc) => {
    const m = MINES.find((x) => x.guaiid === acc.lastKuang);
    if (m && m.holder === acc) ctx.io.emit('news', { data: '【' + acc.name + '】攻占了' + m.name + '！' });
  });

  // ---- sects ----
  const sendSects = (sock, acc) => {
    const z = sectOf(acc);
    sock.emit('getzongmensRes', { data: {
      zongmens: sects.map((s) => ({ zID: s.zID, name: s.name, cname: s.creator.name, buff: buffName(s), price: s.price })),
      myzongmen: z ? { name: z.name, buff: buffName(z), cname: z.creator.name } : {},
    } });
  };
  ctx.on('getzongmens', sendSects);

  // Founding costs ten times the entry fee in diamonds (the total the create dialog shows).
  ctx.on('createzongmen', (sock, acc, data) => {
    const name = String(data.name || '').trim(), price = Math.floor(Number(data.price)), cost = price * 10;
    const err = (e) => sock.emit('createzongmenRes', { data: { success: 0, err: e } });
    if (sectOf(acc)) return err('你已经加入了行会');
    if (!name) return err('行会名称不能为空');
    if (!(price > 0)) return err('入门费不能为0钻石');
    if (sects.some((z) => z.name === name)) return err('行会名称已存在');
    if (acc.diamond < cost) return err('钻石不足，创建行会需要' + cost + '钻石');
    acc.diamond -= cost;
    sects.push({ zID: nextZid, name, creator: acc, price, buff: 0 });
    acc.zongmen = nextZid++;
    sock.emit('createzongmenRes', { data: { success: 1 } });
  });

  // Joining pays the sect's entry fee to its founder. Failures also come as a pop-up (the reply's is silent).
  ctx.on('joinzongmen', (sock, acc, data) => {
    const z = sects.find((s) => s.zID === Number(data.zid));
    const no = (msg) => { ctx.popup(sock, msg); sock.emit('joinzongmenRes', { data: { success: 0, msg } }); };
    if (!z) return no('行会不存在');
    if (sectOf(acc)) return no('你已经加入了行会');
    if (acc.diamond < z.price) return no('钻石不足，入门费为' + z.price + '钻石');
    acc.diamond -= z.price;
    z.creator.diamond += z.price;
    acc.zongmen = z.zID;
    sock.emit('joinzongmenRes', { data: { success: 1, msg: '成功加入行会【' + z.name + '】' } });
  });

  // The founder researches the next buff level for BUFF_COST points per level.
  ctx.on('buffzongmen', (sock, acc, data) => {
    const z = sects.find((s) => s.zID === Number(data.zid)), cost = z ? BUFF_COST * (z.buff + 1) : 0;
    const no = (msg) => { ctx.popup(sock, msg); sock.emit('buffzongmenRes', { data: { success: 0, msg } }); };
    if (!z || z.creator !== acc) return no('只有行会创始人才可以研究行会增益');
    if (z.buff >= SECT_BUFF.length) return no('行会增益已满级');
    if (acc.points < cost) return no('金币不足，研究需要' + cost + '金币');
    acc.points -= cost;
    z.buff++;
    sock.emit('buffzongmenRes', { data: { success: 1, msg: '研究成功：' + buffName(z) } });
  });

  // The founder leaving disbands the sect.
  ctx.on('quitzongmen', (sock, acc) => {
    const z = sectOf(acc);
    if (!z) return sock.emit('quitzongmenRes', { data: { msg: '尚未加入行会' } });
    if (z.creator === acc) {
      for (const a of ctx.accounts.byUserid.values()) if (a.zongmen === z.zID) a.zongmen = 0;
      sects.splice(sects.indexOf(z), 1);
      return sock.emit('quitzongmenRes', { data: { msg: '你解散了行会【' + z.name + '】' } });
    }
    acc.zongmen = 0;
    sock.emit('quitzongmenRes', { data: { msg: '你离开了行会【' + z.name + '】' } });
  });

  // ---- bosses ----
  const bossNow = () => {
    for (const b of BOSSES) if (!b.num && Date.now() >= b.back) b.num = b.max;
    return BOSSES;
  };
  ctx.on('getboss', (sock) => sock.emit('getbossRes', {
    data: bossNow().map((b) => ({ guaiid: b.guaiid, name: b.name, ziyuanname: '掉落' + RATE[b.rate] + '装备', num: b.num })),
  }));

  // ---- cross-server ----
  const rivals = (acc) => [...ctx.accounts.byUserid.values()].filter((o) => o !== acc && o.zhiye > 0)
    .sort((a, b) => Math.abs(a.lv - acc.lv) - Math.abs(b.lv - acc.lv)).slice(0, CARDS - 3);
  const des = (o, where) => where + ' Lv.' + o.lv + ' ' + ctx.CLASSES[o.zhiye].name + ' 战力' + ctx.stats(o).zhanli;
  ctx.on('getkuaqu', (sock, acc) => {
    const r = rivals(acc);
    sock.emit('getkuaquRes', {
      data: CHAMPIONS.slice(0, CARDS - r.length).map((c) => ({ guaiid: c.id, name: c.name, leibie: 2, des: des(c, '跨服') }))
        .concat(r.map((o) => ({ guaiid: o.id, name: o.name, leibie: 1, des: des(o, '本服') }))),
    });
  });

  // ---- the fights: daguai ids this module owns ----
  ctx.onDaguai((sock, acc, data) => {
    const id = Number(data.guaiid);
    if (data.leibie !== undefined) {
      const o = Number(data.leibie) === 2 ? CHAMPIONS.find((c) => c.id === id)
        : [...ctx.accounts.byUserid.values()].find((a) => a.id === id && a !== acc && a.zhiye > 0);
      if (!o) sock.emit('kuaquRes', fail('对手不存在'));
      else sock.emit('kuaquRes', { data: play(acc, fighter(o), 0, o.lv * 30, o.lv, 'role_' + o.zhiye, '跨服战利品', 1) });
      return true;
    }
    const m = MINES.find((x) => x.guaiid === id);
    if (m) {
      if (m.holder === acc) sock.emit('gongchengRes', fail('你已经占领了' + m.name));
      else {
        const u = m.holder ? fighter(m.holder) : npc(m.name + '守护者', m.lv, 60 + m.lv * 60, 8 + m.lv * 6, m.lv * 3);
        const res = play(acc, u, m.guaiid, 0, m.lv, 'kuang_' + -m.guaiid);
        if (res.g_win === 1) {
          m.holder = acc;
          acc.lastKuang = m.guaiid;
          res.note = '成功占领' + m.name + '，挖矿每次可得' + m.num + '金币';
        }
        sock.emit('gongchengRes', { data: res });
      }
      return true;
    }
    const b = bossNow().find((x) => x.guaiid === id);
    if (!b) return false;
    if (!b.num) sock.emit('dabossRes', fail('请等待BOSS刷新'));
    else {
      const res = play(acc, npc(b.name, b.lv, b.hp, b.gongji, b.fangyu), b.guaiid, b.exp, b.lv, 'boss_' + b.guaiid, b.name + '遗宝', b.rate);
      if (res.g_win === 1 && !--b.num) b.back = Date.now() + BOSS_RESPAWN;
      sock.emit('dabossRes', { data: res });
    }
    return true;
  });
};
