// Stand-in for the game server's smithy, item bag and gear bag events (not a rebuilt server): smithy lists and
// purchases, top-up (always unpaid), the item bag (use, list on the market), and the gear bag (wear, salvage, lock).
// The 金币 every screen shows is acc.points: salvage and the coin bag pay into it.
'use strict';

module.exports = (ctx) => {
  // Items: ID = tu (the client reads gems as tu 101..299); use = what one use gives, none when not usable.
  const ITEMS = [
    { ID: 1, name: '小还丹', des: '恢复20点体力', price: 10, use: { tili: 20 } },
    { ID: 2, name: '经验丹', des: '获得50点经验', price: 20, use: { exp: 50 } },
    { ID: 3, name: '金币袋', des: '打开获得100金币', price: 30, use: { points: 100 } },
    { ID: 50, name: '强化石', des: '强化装备的材料', price: 15 },
    { ID: 101, name: '蓝宝石', des: '镶嵌后增加防御', price: 50 },
    { ID: 102, name: '黄宝石', des: '镶嵌后增加攻击', price: 50 },
    { ID: 103, name: '红宝石', des: '镶嵌后增加气血', price: 50 },
  ];
  const STARTER = [[1, 5], [2, 3], [3, 2], [50, 5], [101, 2], [103, 1]];
  const RATE = ['普通', '精良', '混元', '神器'];

  const items = {
    ITEMS,
    item: (id) => ITEMS.find((i) => i.ID === Number(id)),
    // The account's item bag: stacks { ID, num }, lazily given the starter items.
    bag: (acc) => (acc.bag = acc.bag || STARTER.map(([ID, num]) => ({ ID, num }))),
    count: (acc, id) => (items.bag(acc).find((s) => s.ID === Number(id)) || { num: 0 }).num,
    add(acc, id, num) {
      const bag = items.bag(acc), s = bag.find((x) => x.ID === Number(id));
      if (s) s.num += num; else bag.push({ ID: Number(id), num });
    },
    // Takes num of an item; false (and nothing taken) when the bag holds fewer.
    take(acc, id, num) {
      const bag = items.bag(acc), s = bag.find((x) => x.ID === Number(id));
      if (!s || !(num > 0) || s.num < num) return false;
      s.num -= num;
      if (!s.num) bag.splice(bag.indexOf(s), 1);
      return true;
    },
    // updatebag entry.
    entry: (acc, s) => { const i = items.item(s.ID);
      return { ID: s.ID, num: s.num, userid: acc.userid, name: i.name, des: i.des, price: i.price, map: 0, tu: String(i.ID) }; },
  };
  ctx.items = items;
  // Market listings (shangjia here; the market events read and change them).
  ctx.market = ctx.market || [];
  ctx.marketNextId = ctx.marketNextId || 1;

  const G = () => ctx.gear;

  // ---- smithy ----
  const shop = (points) => G().TEMPLATES.filter((t) => !points || t.rate <= 1).map((t) => G().shopEntry(t, points));
  ctx.on('getzbshop', (sock) => sock.emit('getzbshopRes', { data: shop(false) }));
  ctx.on('getjifenzbShop', (sock) => sock.emit('getjifenzbShopRes', { data: shop(true) }));

  function buy(sock, acc, data, points) {
    const ev = points ? 'buyzbjifenRes' : 'buyzbRes', cur = points ? 'points' : 'diamond';
    const t = G().template(data.zbid);
    if (!t || (points && t.rate > 1)) return sock.emit(ev, { data: { success: 0, err: '没有这件装备' } });
    const price = points ? t.points : t.diamond;
    if (acc[cur] < price) return sock.emit(ev, { data: { success: 0, err: points ? '金币不足' : '钻石不足' } });
    acc[cur] -= price;
    const p = G().make(acc, t);
    sock.emit(ev, { data: { success: 1, zbbagid: p.zbbagid, price,
      zb: G().ss(p, { ID: p.zbbagid, price, type: p.type }) } });
  }
  ctx.on('buyzb', (sock, acc, data) => buy(sock, acc, data, false));
  ctx.on('buyzbjifen', (sock, acc, data) => buy(sock, acc, data, true));

  // A top-up is a purchase: it always stays unpaid.
  ctx.on('chongzhi', (sock) => sock.emit('chongzhiRes', { success: 0 }));

  // ---- item bag ----
  const sendBag = (sock, acc) => sock.emit('updatebag', { data: items.bag(acc).map((s) => items.entry(acc, s)) });
  ctx.on('getbag', sendBag);

  ctx.on('useitem', (sock, acc, data) => {
    const it = items.item(data.itemid), num = Number(data.num);
    let note;
    if (!it || !items.count(acc, it.ID)) note = '背包中没有这个物品';
    else if (!it.use) note = it.name + '不能直接使用';
    else if (!items.take(acc, it.ID, num)) note = '物品数量不足';
    else {
      const u = it.use, got = [];
      if (u.tili) { acc.tili += u.tili * num; got.push('体力+' + u.tili * num); }
      if (u.points) { acc.points += u.points * num; got.push('金币+' + u.points * num); }
      if (u.exp) {
        acc.exp += u.exp * num; got.push('经验+' + u.exp * num);
        while (acc.exp >= ctx.expNeed(acc.lv)) { acc.exp -= ctx.expNeed(acc.lv); acc.lv++; got.push('升到' + acc.lv + '级'); }
      }
      note = '使用了' + num + '个' + it.name + '：' + got.join('，');
    }
    sock.emit('useitemRes', { data: { note } });
  });

  ctx.on('shangjia', (sock, acc, data) => {
    const it = items.item(data.itemid), num = Number(data.num), total = Number(data.price);
    if (!it || !(total > 0) || !items.take(acc, it.ID, num)) {
      return sock.emit('shangjiaRes', { data: { success: 0, err: !(total > 0) ? '拍卖价格不能为0' : '物品数量不足' } });
    }
    const id = ctx.marketNextId++;
    ctx.market.push({ ID: id, mID: id, userid: acc.userid, itemid: it.ID, name: it.name, des: it.des,
      tu: String(it.ID), num, total, price: Math.ceil(total / num) });
    sock.emit('shangjiaRes', { data: { success: 1, num, userid: acc.userid, itemid: it.ID } });
  });

  // ---- gear bag ----
  ctx.on('getzbbag', (sock, acc) => sock.emit('getzbbagRes', { data: G().bag(acc).map(G().bagEntry) }));
  ctx.on('getzb', (sock, acc) => sock.emit('getzbRes', { data: G().worn(acc).map(G().wornEntry) }));

  ctx.on('chuan', (sock, acc, data) => {
    const p = G().find(acc, data.zbbagid);
    if (!p) return sock.emit('chuanRes', { success: 0, err: '背包中没有这件装备' });
    if (acc.lv < p.needlv) return sock.emit('chuanRes', { success: 0, err: '等级不足，需要' + p.needlv + '级' });
    G().wear(acc, p);
    sock.emit('chuanRes', { success: 1 });
  });

  ctx.on('fenjie', (sock, acc, data) => {
    const p = G().find(acc, data.zbid);
    if (!p) return sock.emit('fenjieRes', { data: { success: 0, err: '背包中没有这件装备' } });
    if (p.lock) return sock.emit('fenjieRes', { data: { success: 0, err: '该装备已锁定，不能分解' } });
    const coins = G().salvage(p), bag = G().bag(acc);
    bag.splice(bag.indexOf(p), 1);
    acc.points += coins;
    sock.emit('fenjieRes', { data: { success: 1, zbbagid: p.zbbagid, coinsEarn: coins } });
  });

  // pinzhi 1..4: rate 0..3; 5: artifacts with one artifact attribute; 6: artifacts whose artifact attributes all differ.
  const rare = (p) => p.ss.slice(7, 12).filter((s) => s).map((s) => s.split('+')[0]);
  const PINZHI = { 5: '单属性神器', 6: '无相同神器属性' };
  ctx.on('yijianfenjie', (sock, acc, data) => {
    const k = Number(data.pinzhi), bag = G().bag(acc);
    const pick = bag.filter((p) => !p.lock && (k <= 4 ? p.rate === k - 1 : p.rate === 3 &&
      (k === 5 ? rare(p).length === 1 : k === 6 && new Set(rare(p)).size === rare(p).length)));
    const what = PINZHI[k] || RATE[k - 1] || '';
    if (!pick.length) return sock.emit('yijianfenjieRes', { data: { note: '没有可分解的' + what + '装备' } });
    let coins = 0;
    for (const p of pick) { coins += G().salvage(p); bag.splice(bag.indexOf(p), 1); }
    acc.points += coins;
    sock.emit('yijianfenjieRes', { data: { note: '分解了' + pick.length + '件' + what + '装备，获得了' + coins + '金币' } });
  });

  // lock 1 locks, 0 unlocks.
  ctx.on('lock', (sock, acc, data) => {
    const p = G().find(acc, data.zbid), lock = Number(data.lock) ? 1 : 0;
    if (!p) return sock.emit('lockRes', { data: { success: 0, lock, msg: '背包中没有这件装备' } });
    p.lock = lock;
    sock.emit('lockRes', { data: { success: 1, lock, msg: lock ? '装备已锁定' : '装备已解锁' } });
  });
};
