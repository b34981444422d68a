// Stand-in for the game server's market (坊市) and item shop (万宝楼) events (not a rebuilt server): the market
// lists what players put up from their bags (shangjia, in items.js) for gold (points); the shop sells bag items
// for diamonds (getShop/buyItem) or gold (getjifenShop/buyItemjifen).
'use strict';

module.exports = (ctx) => {
  // Shop tables: [item ID, price]; the items are ctx.items.ITEMS.
  const SHOPS = { diamond: [[1, 5], [2, 10], [50, 8], [101, 25], [102, 25], [103, 25]], points: [[1, 30], [2, 60], [50, 45]] };
  const NO_MONEY = { diamond: '钻石不足', points: '金币不足' };
  const I = () => ctx.items;

  // ---- market: a listing is { mID, userid, itemid, name, des, tu, num, total, price } ----
  // ID and itemid are the item's ID; mID is the listing that buymarket and xiajia send back as marketid.
  const entry = (l) => ({ ID: l.itemid, name: l.name, des: l.des, total: l.total, price: l.price, tu: l.tu,
    mID: l.mID, num: l.num, itemid: l.itemid });
  const listing = (data) => ctx.market.find((l) => l.mID === Number(data.marketid));
  const unlist = (l) => ctx.market.splice(ctx.market.indexOf(l), 1);

  // With a userid: that player's listings; without: everyone's (userid "" in the reply).
  ctx.on('getmarket', (sock, acc, data) => {
    const uid = typeof data.userid === 'string' ? data.userid : '';
    sock.emit('getmarketRes', { userid: uid, data: ctx.market.filter((l) => !uid || l.userid === uid).map(entry) });
  }, true);

  ctx.on('buymarket', (sock, acc, data) => {
    const l = listing(data), fail = (err) => sock.emit('buymarketRes', { data: { success: 0, err } });
    if (!l) return fail('该物品已被买走或下架');
    if (l.userid === acc.userid) return fail('不能购买自己上架的物品');
    if (acc.points < l.total) return fail(NO_MONEY.points);
    acc.points -= l.total;
    ctx.accounts.byUserid.get(l.userid).points += l.total;
    I().add(acc, l.itemid, l.num);
    unlist(l);
    sock.emit('buymarketRes', { data: { success: 1, mID: l.mID, num: l.num } });
  });

  ctx.on('xiajia', (sock, acc, data) => {
    const l = listing(data);
    if (!l || l.userid !== acc.userid) return sock.emit('xiajiaRes', { data: { success: 0, err: '没有这件上架物品' } });
    I().add(acc, l.itemid, l.num);
    unlist(l);
    sock.emit('xiajiaRes', { data: { success: 1, mID: l.mID, num: l.num, userid: acc.userid, ID: l.itemid } });
  });

  // ---- item shop ----
  const shopList = (cur) => SHOPS[cur].map(([id, price]) => {
    const it = I().item(id);
    return { ID: id, name: it.name, des: it.des, price, tu: String(id) };
  });
  ctx.on('getShop', (sock) => sock.emit('getShopRes', { data: shopList('diamond') }));
  ctx.on('getjifenShop', (sock) => sock.emit('getjifenShopRes', { data: shopList('points') }));

  function buy(sock, acc, data, cur, ev) {
    const s = SHOPS[cur].find(([id]) => id === Number(data.itemid)), num = Number(data.buyNum);
    const fail = (err) => sock.emit(ev, { data: { success: 0, err } });
    if (!s) return fail('没有这个物品');
    if (!Number.isInteger(num) || num < 1) return fail('购买数量不对');
    const totalPrice = s[1] * num;
    if (acc[cur] < totalPrice) return fail(NO_MONEY[cur]);
    acc[cur] -= totalPrice;
    I().add(acc, s[0], num);
    sock.emit(ev, { data: { success: 1, itemid: s[0], buyNum: num, totalPrice } });
  }
  ctx.on('buyItem', (sock, acc, data) => buy(sock, acc, data, 'diamond', 'buyItemRes'));
  ctx.on('buyItemjifen', (sock, acc, data) => buy(sock, acc, data, 'points', 'buyItemjifenRes'));
};
