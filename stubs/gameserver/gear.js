// Stand-in for the game server's gear model (not a rebuilt server): gear templates, each account's gear bag
// and worn gear, and each piece in the shape the client's gear replies read (getzbbagRes, getzbRes, shops).
'use strict';

module.exports = (ctx) => {
  // Templates: id (zbtypeid), slot buwei 1..6 (weapon, helmet, armour, belt, shoes, trinket), needlv,
  // price in diamonds and in points, main attribute, sub attributes (ss3..), and the rarity rate 0..3.
  const MAIN = { 1: '攻击', 2: '防御', 3: '气血', 4: '防御', 5: '闪避', 6: '暴击' };
  const T = (id, buwei, name, needlv, diamond, points, rate) => ({ id, buwei, name, needlv, diamond, points, rate,
    tu: 'zb_' + buwei + '_' + rate });
  const TEMPLATES = [
    T(1, 1, '铁剑', 1, 20, 100, 0), T(2, 1, '青锋剑', 5, 60, 300, 1), T(3, 1, '玄铁重剑', 10, 200, 1200, 2),
    T(4, 2, '布帽', 1, 15, 80, 0), T(5, 2, '铁盔', 5, 50, 260, 1),
    T(6, 3, '布衣', 1, 15, 80, 0), T(7, 3, '锁子甲', 5, 50, 260, 1),
    T(8, 4, '麻绳腰带', 1, 10, 60, 0), T(9, 4, '皮腰带', 5, 40, 220, 1),
    T(10, 5, '草鞋', 1, 10, 60, 0), T(11, 5, '踏云靴', 5, 40, 220, 1),
    T(12, 6, '木戒指', 1, 10, 60, 0), T(13, 6, '玉佩', 10, 150, 900, 2),
  ];
  const SUB = ['武力', '敏捷', '定力', '体质', '命中'];
  const RARE = ['暴击伤害', '吸血', '反伤', '忽视防御', '减伤'];

  // The 13 skill strings as the client reads them: 0-1 main, 2-6 sub (rate 1+), 12 diamond (rate 2+), 7-11 (rate 3).
  function skills(buwei, lv, rate) {
    const ss = Array(13).fill('');
    ss[0] = MAIN[buwei] + '+' + (lv * 5 + 5);
    ss[1] = '体质+' + (lv + 2);
    if (rate >= 1) for (let i = 0; i < 3; i++) ss[2 + i] = SUB[(buwei + i) % 5] + '+' + (lv + 1 + i);
    if (rate >= 2) ss[12] = '全属性+' + Math.max(1, lv >> 1);
    if (rate >= 3) for (let i = 0; i < 2; i++) ss[7 + i] = RARE[(buwei + i) % 5] + '+' + (5 + i * 3) + '%';
    return ss;
  }

  const gear = {
    TEMPLATES,
    nextId: 1,
    template: (id) => TEMPLATES.find((t) => t.id === Number(id)),
    bag: (acc) => (acc.zbbag = acc.zbbag || []),
    worn: (acc) => (acc.zbworn = acc.zbworn || []),
    find: (acc, zbbagid) => gear.bag(acc).find((p) => p.zbbagid === Number(zbbagid)),
    findWorn: (acc, id) => gear.worn(acc).find((p) => p.zbbagid === Number(id)),
    // A new piece from a template, or from {buwei, lv, rate, name?, map?}, put into the account's gear bag.
    make(acc, spec) {
      const t = spec.id ? spec : null, buwei = spec.buwei, lv = t ? t.needlv : (spec.lv || 1);
      const rate = spec.rate || 0;
      const p = { zbbagid: gear.nextId++, zbtypeid: t ? t.id : 0, userid: acc.userid, type: 1, lv: 0, fumo: 0, lock: 0,
        kong: [0, 0, 0], kongname: ['', '', ''], name: spec.name || (t ? t.name : ctx.gear.slotName(buwei)),
        buwei, tu: 'zb_' + buwei + '_' + rate, map: spec.map || 0, rate, min: lv * 2, max: lv * 4 + 4,
        sellprice: lv * 10 * (rate + 1), needlv: lv, ss: skills(buwei, lv, rate) };
      gear.bag(acc).push(p);
      return p;
    },
    slotName: (buwei) => ['', '武器', '头盔', '衣服', '腰带', '鞋子', '饰品'][buwei] || '装备',
    pingfen: (p) => (p.needlv * 10 + p.lv * 20 + p.fumo * 15) * (p.rate + 1) + p.ss.filter((s) => s).length * 5,
    // Coins a salvage gives.
    salvage: (p) => p.sellprice + p.lv * 20,
    // Moves a bag piece onto the account (the worn piece of that slot goes back to the bag).
    wear(acc, p) {
      const bag = gear.bag(acc), worn = gear.worn(acc), old = worn.find((w) => w.buwei === p.buwei);
      bag.splice(bag.indexOf(p), 1);
      if (old) { worn.splice(worn.indexOf(old), 1); bag.push(old); }
      worn.push(p);
    },
    ss: (p, out) => { p.ss.forEach((s, i) => { out['ss' + (i + 1)] = s; }); return out; },
    kongs: (p, out) => { for (let i = 0; i < 3; i++) { out['kong' + (i + 1)] = p.kong[i]; out['kongname' + (i + 1)] = p.kongname[i]; } return out; },
    // getzbbagRes entry.
    bagEntry: (p) => gear.ss(p, gear.kongs(p, { userid: p.userid, type: p.type, lv: p.lv, fumo: p.fumo, lock: p.lock,
      name: p.name, buwei: p.buwei, tu: p.tu, map: p.map, rate: p.rate, max: p.max, min: p.min,
      sellprice: p.sellprice, needlv: p.needlv, zbtypeid: p.zbtypeid, zbbagid: p.zbbagid, pingfen: String(gear.pingfen(p)) })),
    // getzbRes entry: ID is the bag id, so gear orders that send it find the piece.
    wornEntry: (p) => gear.ss(p, gear.kongs(p, { ID: p.zbbagid, type: p.type, lv: p.lv, fumo: p.fumo, name: p.name,
      buwei: p.buwei, tu: p.tu, map: p.map, rate: p.rate, max: p.max, min: p.min, sellprice: p.sellprice, needlv: p.needlv })),
    // Smithy list entry (getzbshopRes / getjifenzbShopRes); zbbagid is the template id that buyzb sends back as zbid.
    shopEntry(t, points) {
      const lv = t.needlv;
      return gear.ss({ ss: skills(t.buwei, lv, t.rate) }, { price: points ? t.points : t.diamond, type: 1, name: t.name,
        buwei: t.buwei, tu: t.tu, map: 0, rate: t.rate, max: lv * 4 + 4, min: lv * 2, sellprice: lv * 10 * (t.rate + 1),
        needlv: lv, zbtypeid: t.id, zbbagid: t.id, pingfen: String(lv * 10 * (t.rate + 1)) });
    },
  };
  ctx.gear = gear;
};
