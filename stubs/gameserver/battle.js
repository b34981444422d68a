// Map battles and PVP of the server stand-in: `daguai` → `daguaiRes`. ctx.fight plays a fight between any two
// fighters (other fights reuse it); ctx.onDaguai lets another module answer the daguai ids it owns.
'use strict';

const MAX_ROUNDS = 15;
// What MAPS leaves out, by monster id: defence, dodge, crit, mana and a skill [name, attack added, mana].
const GUAI = {
  1: { fangyu: 0, shanbi: 5, baoji: 5, mp: 0 },
  2: { fangyu: 3, shanbi: 5, baoji: 8, mp: 0 },
  3: { fangyu: 25, shanbi: 8, baoji: 8, mp: 20, skill: ['撕咬', 6, 10] },
  4: { fangyu: 10, shanbi: 5, baoji: 5, mp: 30, skill: ['缠绕', 15, 10] },
  5: { fangyu: 20, shanbi: 5, baoji: 10, mp: 30, skill: ['熊掌拍击', 25, 15] },
  6: { fangyu: 40, shanbi: 10, baoji: 10, mp: 40, skill: ['骨刺', 40, 20] },
  7: { fangyu: 60, shanbi: 12, baoji: 12, mp: 60, skill: ['鬼火', 60, 20] },
  8: { fangyu: 90, shanbi: 15, baoji: 12, mp: 80, skill: ['寒冰掌', 100, 20] },
  9: { fangyu: 120, shanbi: 15, baoji: 15, mp: 100, skill: ['冰息', 150, 25] },
};
const DROPS = [1, 2, 3, 50, 101, 102, 103];  // item ids (items.js) a win may drop
const BAG_MAX = 30;

const jineng = (s) => ({ id: String(s.id), name: s.name, level: '1', des: s.des, addAttack: String(s.gongji),
  isBUFF: '0', BuffSum: '0', buffTarget: '0', time: '0', mp: s.mp });
const PUGONG = { id: 0, name: '普攻', des: '普通攻击', gongji: 0, mp: 0 };
const chance = (pct) => Math.random() * 100 < pct;

module.exports = (ctx) => {
  // A role as a fighter: stats from class and level, the equipped skills (skills.js) in slot order.
  const fighter = (acc) => {
    const s = ctx.stats(acc), used = ctx.skills ? ctx.skills.inUse(acc) : [];
    return { name: acc.name, hp: s.qixue, mp: s.fali, gongji: s.gongji, fangyu: s.fangyu, mingzhong: s.mingzhong,
      shanbi: s.shanbi, baoji: s.baoji,
      skills: used.map((k) => ({ id: k.id, name: k.name, gongji: k.gongji, mp: k.mp || 10, des: k.des || '施展' + k.name })) };
  };

  // g and u take turns (g first) until one falls or MAX_ROUNDS pass; a skill is used in turn while mana lasts.
  // g_win: 1 g won, 2 g lost, 3 too many rounds.
  function fight(g, u) {
    const side = [g, u], hp = [g.hp, u.hp], mp = [g.mp, u.mp], next = [0, 0], zhandou = [];
    for (let t = 0; t < MAX_ROUNDS * 2 && hp[0] > 0 && hp[1] > 0; t++) {
      const a = t % 2, A = side[a], D = side[1 - a];
      const k = A.skills.length ? A.skills[next[a] % A.skills.length] : null;
      const s = k && mp[a] >= k.mp ? k : PUGONG;
      if (s !== PUGONG) { mp[a] -= s.mp; next[a]++; }
      const shanbi = chance(D.shanbi * 100 / (D.shanbi + A.mingzhong));
      const baoji = !shanbi && chance(A.baoji * 100 / (A.baoji + 100));
      const roll = Math.round((A.gongji + s.gongji) * (0.9 + Math.random() * 0.2));
      const shanghai = shanbi ? 0 : Math.max(1, roll - D.fangyu) * (baoji ? 2 : 1);
      hp[1 - a] = Math.max(0, hp[1 - a] - shanghai);
      zhandou.push({ attacker: a ? 'u' : 'g', shanghai, baoji, shanbi, g_hp: hp[0], u_hp: hp[1], g_mp: mp[0], u_mp: mp[1],
        jineng: jineng(s) });
    }
    return { g_win: hp[1] === 0 ? 1 : hp[0] === 0 ? 2 : 3, zhandou, g_hp_after_fight: hp[0] };
  }

  // A win's exp and drops for acc (level-ups included): { jiangli, lvup, note }.
  function reward(acc, exp, mapLv) {
    const jiangli = { earnExp: exp, daoju: [], zb: [] }, notes = [];
    if (chance(30)) {
      const t = ctx.gear.TEMPLATES.filter((x) => x.needlv <= Math.max(1, mapLv));
      if (ctx.gear.bag(acc).length >= BAG_MAX) notes.push('装备背包已满，掉落的装备丢失了，请及时分解');
      else {
        const p = ctx.gear.make(acc, t[Math.floor(Math.random() * t.length)]);
        jiangli.zb.push(ctx.gear.ss(p, { id: p.zbbagid, name: p.name, buwei: p.buwei, tu: p.tu, map: p.map, rate: p.rate,
          max: p.max, min: p.min, sellprice: p.sellprice, needlv: p.needlv, lv: p.lv, fumo: p.fumo, zbbagid: p.zbbagid }));
      }
    }
    if (chance(30)) {
      const it = ctx.items.item(DROPS[Math.floor(Math.random() * DROPS.length)]);
      ctx.items.add(acc, it.ID, 1);
      jiangli.daoju.push({ id: it.ID, name: it.name, des: it.des, price: it.price, map: 0, tu: String(it.ID) });
    }
    let lvup = false;
    acc.exp += exp;
    while (acc.exp >= ctx.expNeed(acc.lv)) { acc.exp -= ctx.expNeed(acc.lv); acc.lv++; lvup = true; }
    if (lvup) notes.unshift('恭喜你升到了' + acc.lv + '级！');
    return { jiangli, lvup, note: notes.join('，') };
  }

  const routes = [];
  ctx.fight = fight;
  ctx.fighter = fighter;
  ctx.reward = reward;
  ctx.onDaguai = (fn) => routes.push(fn);

  ctx.on('daguai', (sock, acc, data) => {
    for (const r of routes) if (r(sock, acc, data)) return;
    const id = Number(data.guaiid), fail = () => sock.emit('daguaiRes', { data: { success: false } });
    let u, map, exp, lv, tu;
    if (id === -1) {
      // PVP: the nearest-level other role.
      const others = [...ctx.accounts.byUserid.values()].filter((o) => o !== acc && o.zhiye > 0)
        .sort((a, b) => Math.abs(a.lv - acc.lv) - Math.abs(b.lv - acc.lv));
      if (!others.length) { ctx.popup(sock, '暂时没有可以挑战的对手'); return fail(); }
      const o = others[0];
      u = fighter(o); map = -1; exp = o.lv * 20; lv = o.lv; tu = 'role_' + o.zhiye;
    } else {
      const m = ctx.MAPS.find((x) => x.guai.some((g) => g.id === id));
      if (!m || !GUAI[id]) return fail();
      const g = m.guai.find((x) => x.id === id), extra = GUAI[id];
      u = { name: g.name, hp: g.hp, mp: extra.mp, gongji: g.gongji, fangyu: extra.fangyu, mingzhong: 80 + m.lv, shanbi: extra.shanbi,
        baoji: extra.baoji, skills: extra.skill ? [{ id: 1000 + id, name: extra.skill[0], gongji: extra.skill[1], mp: extra.skill[2],
          des: g.name + '的绝技' }] : [] };
      map = m.ID; exp = g.exp; lv = m.lv; tu = g.tu;
    }
    const me = fighter(acc), f = fight(me, u);
    const res = { success: true, g_win: f.g_win, init: [{ hp: me.hp, mp: me.mp },
      { hp: u.hp, mp: u.mp, exp, map, name: u.name, tu }], zhandou: f.zhandou, g_hp_after_fight: f.g_hp_after_fight,
      lvup: false, note: '' };
    if (f.g_win === 1) Object.assign(res, reward(acc, exp, lv));
    sock.emit('daguaiRes', { data: res });
  });
};
