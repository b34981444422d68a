// Stand-in for the game server's forging events (not a rebuilt server): enchant, recast, artifact forging, upgrade
// and gem inlay on a gear-bag piece (coinfumo … xiangqian) or on a worn piece (coinfumowear … xiangqianwear),
// and taking a worn piece off (tuo). Pieces are ctx.gear's; gems and upgrade stones are ctx.items' bag stacks.
'use strict';

const SUB = ['武力', '敏捷', '定力', '体质', '命中'];
const RARE = ['暴击伤害', '吸血', '反伤', '忽视防御', '减伤'];
const STONE = 50;  // 强化石 (items.js)
const bump = (s, d) => s.replace(/\d+/, (n) => Number(n) + d);

// Each forging: its cost [currency, amount] for the piece, and what it does to the piece (an error text when it cannot).
const FORGE = {
  // Coin enchant: one more sub attribute (ss3..ss7), or a stronger one when all five are there.
  coinfumo: { cost: () => ['points', 50], run(p) {
    const i = p.ss.indexOf('', 2);
    if (i >= 2 && i <= 6) p.ss[i] = SUB[(p.buwei + i) % 5] + '+' + (p.needlv + p.fumo + 1);
    else p.ss[2 + p.fumo % 5] = bump(p.ss[2 + p.fumo % 5], 2);
    p.fumo++;
  } },
  // Diamond enchant: the diamond attribute (ss13) appears or grows.
  diamondfumo: { cost: () => ['diamond', 10], run(p) {
    p.ss[12] = p.ss[12] ? bump(p.ss[12], 1) : '全属性+1';
    p.fumo++;
  } },
  // Recast: the base and sub attributes after the first change to the next attribute, values kept.
  chongzhu: { cost: () => ['points', 50], run(p) {
    for (let i = 1; i <= 6; i++) {
      if (p.ss[i]) { const [n, v] = p.ss[i].split('+'); p.ss[i] = SUB[(SUB.indexOf(n) + 1) % 5] + '+' + v; }
    }
  } },
  // Artifact forging: one more artifact attribute (ss8..ss12); the piece becomes an artifact (rate 3, gem sockets).
  shenqi: { cost: () => ['diamond', 60], run(p) {
    const k = p.ss.slice(7, 12).indexOf('');
    if (k < 0) return '已经是最高品质的神器';
    p.ss[7 + k] = RARE[(p.buwei + k) % 5] + '+' + (5 + k * 3) + '%';
    p.rate = 3;
    p.tu = 'zb_' + p.buwei + '_3';
  } },
  // Upgrade: +1 level, stronger base attributes; also takes one upgrade stone.
  qianghua: { cost: (p) => ['points', 50 * (p.lv + 1)], stone: 1, run(p) {
    p.lv++;
    p.ss[0] = bump(p.ss[0], 5);
    p.ss[1] = bump(p.ss[1], 1);
  } },
};
const LACK = { points: '金币不足', diamond: '钻石不足' };

module.exports = (ctx) => {
  const piece = (acc, zbid, worn) => (worn ? ctx.gear.findWorn(acc, zbid) : ctx.gear.find(acc, zbid));

  for (const [ev, f] of Object.entries(FORGE)) {
    for (const worn of [false, true]) {
      const name = ev + (worn ? 'wear' : '');
      ctx.on(name, (sock, acc, data) => {
        const fail = (err) => sock.emit(name + 'Res', { success: 0, err });
        const p = piece(acc, data.zbid, worn);
        if (!p) return fail(worn ? '没有穿戴这件装备' : '背包中没有这件装备');
        const [cur, price] = f.cost(p);
        if (acc[cur] < price) return fail(LACK[cur] + '，需要' + price);
        if (f.stone && ctx.items.count(acc, STONE) < f.stone) return fail(ctx.items.item(STONE).name + '不足');
        const err = f.run(p);
        if (err) return fail(err);
        acc[cur] -= price;
        if (f.stone) ctx.items.take(acc, STONE, f.stone);
        sock.emit(name + 'Res', { success: 1, data: ctx.gear.wornEntry(p) });
      });
    }
  }

  // Gem inlay: takes the gem (item id = tu 101..299) from the bag into socket kong 1..3 of an artifact;
  // a gem already in that socket goes back to the bag.
  for (const worn of [false, true]) {
    const name = 'xiangqian' + (worn ? 'wear' : '');
    ctx.on(name, (sock, acc, data) => {
      const reply = (d) => sock.emit(name + 'Res', { data: d });
      const p = piece(acc, data.zbid, worn), kong = Number(data.kong), gem = ctx.items.item(data.baoshi);
      let msg;
      if (!p) msg = '没有这件装备';
      else if (p.rate < 3) msg = '只有神器才能镶嵌宝石';
      else if (!(kong >= 1 && kong <= 3)) msg = '没有这个孔';
      else if (!gem || gem.ID < 101 || gem.ID > 299 || !ctx.items.take(acc, gem.ID, 1)) msg = '背包中没有这个宝石';
      if (msg) return reply({ success: 0, msg });
      if (p.kong[kong - 1]) ctx.items.add(acc, p.kong[kong - 1], 1);
      p.kong[kong - 1] = gem.ID;
      p.kongname[kong - 1] = gem.name;
      reply({ success: 1, msg: gem.name + '镶嵌成功', kong, baoshi: gem.ID, name: gem.name });
    });
  }

  // Take off: the worn piece of that slot goes back to the gear bag.
  ctx.on('tuo', (sock, acc, data) => {
    const worn = ctx.gear.worn(acc), p = worn.find((w) => w.buwei === Number(data.buwei));
    if (!p) return sock.emit('tuoRes', { success: 0, data: { err: '该部位没有装备' } });
    worn.splice(worn.indexOf(p), 1);
    ctx.gear.bag(acc).push(p);
    sock.emit('tuoRes', { success: 1 });
  });
};
