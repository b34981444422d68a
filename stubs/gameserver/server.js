// Stand-in for the game's server (not a rebuilt server): one Node process on 127.0.0.1 that serves
// the server list over HTTP (read by GameWWWManager.WWW_getJson_serverName) and answers the client's
// Socket.IO events (Order_* in src/GameWWWManager*.cs) with the payloads its Res_* handlers read.
// State lives in memory and starts fresh with each process.
'use strict';
const http = require('http');
const fs = require('fs');
const { Server } = require('socket.io');

const HOST = '127.0.0.1';
const HTTP_PORT = Number(process.env.HTTP_PORT || 3003);
const SOCKET_PORT = Number(process.env.SOCKET_PORT || 3001);

// ---- fixed tables ----
const ZONES = ['一', '二', '三', '四', '五', '六', '七', '八', '九', '十', '十一', '十二'];
const SERVER_NAMES = ['青云', '昆仑', '蜀山', '天山', '峨眉', '武当', '少林', '华山', '衡山', '泰山', '嵩山', '恒山'];

// Classes 1..N (0 = none chosen yet): base attributes at level 1. Must match GameTextManager.roleName.
const CLASSES = {
  0: { wuli: 5, minjie: 5, dingli: 5, tizhi: 5 },
  1: { wuli: 9, minjie: 5, dingli: 3, tizhi: 7, name: '剑修' },
  2: { wuli: 6, minjie: 4, dingli: 3, tizhi: 9, name: '体修' },
  3: { wuli: 4, minjie: 5, dingli: 9, tizhi: 5, name: '法修' },
  4: { wuli: 5, minjie: 6, dingli: 7, tizhi: 6, name: '佛修' },
};

// Maps in list order; a monster's `map` is its map's ID (= index in the list, as GameDataManager.GetMapId_daguai indexes).
const MAPS = [
  { ID: 0, name: '青石村', lv: 1, tu: 'map_0', guai: [
    { id: 1, name: '野狼', tu: 'guai_1', hp: 60, gongji: 6, exp: 10 },
    { id: 2, name: '山贼', tu: 'guai_2', hp: 90, gongji: 9, exp: 15 },
    { id: 3, name: '狼王', tu: 'guai_3', hp: 150, gongji: 12, exp: 25 }] },
  { ID: 1, name: '黑风林', lv: 10, tu: 'map_1', guai: [
    { id: 4, name: '树妖', tu: 'guai_4', hp: 400, gongji: 30, exp: 60 },
    { id: 5, name: '黑熊精', tu: 'guai_5', hp: 600, gongji: 40, exp: 90 }] },
  { ID: 2, name: '幽冥洞', lv: 20, tu: 'map_2', guai: [
    { id: 6, name: '骷髅兵', tu: 'guai_6', hp: 1500, gongji: 90, exp: 200 },
    { id: 7, name: '鬼将', tu: 'guai_7', hp: 2200, gongji: 120, exp: 300 }] },
  { ID: 3, name: '昆仑之巅', lv: 30, tu: 'map_3', guai: [
    { id: 8, name: '雪妖', tu: 'guai_8', hp: 4000, gongji: 200, exp: 600 },
    { id: 9, name: '冰龙', tu: 'guai_9', hp: 6000, gongji: 260, exp: 900 }] },
];

// ---- account state ----
const accounts = { byName: new Map(), byUserid: new Map(), nextId: 1 };

function newAccount(name, pass) {
  const id = accounts.nextId++;
  const acc = { id, userid: 'u' + id, name, pass, zhiye: 0, lv: 1, exp: 0, coin: 1000, diamond: 100,
    points: 500, leichong: 0, tili: 100, guizu: 0 };
  accounts.byName.set(name, acc);
  accounts.byUserid.set(acc.userid, acc);
  return acc;
}

const account = (data) => accounts.byUserid.get(String((data && data.userid) || ''));
const expNeed = (lv) => lv * 100;

// Role attributes from class and level.
function stats(acc) {
  const c = CLASSES[acc.zhiye] || CLASSES[0], g = acc.lv - 1;
  const wuli = c.wuli + c.wuli * g / 2 | 0, minjie = c.minjie + c.minjie * g / 2 | 0;
  const dingli = c.dingli + c.dingli * g / 2 | 0, tizhi = c.tizhi + c.tizhi * g / 2 | 0;
  const s = { wuli, minjie, dingli, tizhi, gongji: wuli * 3 + dingli, mingzhong: 80 + minjie, qixue: tizhi * 20,
    fangyu: tizhi * 2, shanbi: minjie, baoji: wuli, jianren: tizhi, fali: dingli * 10 };
  s.zhanli = s.gongji * 2 + s.fangyu * 2 + (s.qixue / 10 | 0) + s.shanbi + s.baoji + s.jianren + (s.fali / 10 | 0);
  return s;
}

const ioHttp = http.createServer();
const io = new Server(ioHttp, { allowEIO3: true });

// ---- replies ----
const popup = (sock, msg) => sock.emit('popup', { data: { msg } });

function roleInfo(acc) {
  const s = stats(acc);
  return { ID: acc.id, userid: acc.userid, exp: acc.exp, lv: acc.lv, name: acc.name, coin: acc.coin,
    diamond: acc.diamond, points: acc.points, leichong: acc.leichong, zhanli: s.zhanli, tili: acc.tili,
    guizu: acc.guizu, wulis: String(s.wuli), minjies: String(s.minjie), dinglis: String(s.dingli),
    tizhis: String(s.tizhi), gongjis: String(s.gongji), mingzhongs: String(s.mingzhong),
    qixues: String(s.qixue), fangyus: String(s.fangyu), shanbis: String(s.shanbi), baojis: String(s.baoji),
    jianrens: String(s.jianren), falis: String(s.fali), zhiye: acc.zhiye };
}

// ---- event handlers: on(event, (sock, acc, data) => ...); acc is the account named by data.userid ----
const handlers = {};
// open: the event needs no logged-in account (acc may be undefined)
const on = (event, fn, open) => { handlers[event] = { fn, open }; };

on('reg', (sock, acc, data) => {
  const name = String(data.name || ''), pass = String(data.pass || ''), mode = Number(data.iszhuce);
  if (!name || !pass) return popup(sock, '账号和密码不能为空');
  if (mode === 1) {
    if (accounts.byName.has(name)) return popup(sock, '该账号已被注册');
    acc = newAccount(name, pass);
    sock.emit('getreg', { data: { userid: acc.userid, zhiye: acc.zhiye } });
    io.emit('news', { data: '欢迎新玩家【' + name + '】踏入江湖！' });
  } else if (mode === 2) {
    acc = accounts.byName.get(name);
    if (!acc || acc.pass !== pass) return popup(sock, '账号或密码错误');
    sock.emit('getreg', { data: { userid: acc.userid, zhiye: acc.zhiye } });
  } else popup(sock, '未知的请求');
}, true);

on('setzhiye', (sock, acc, data) => {
  const z = Number(data.zhiye);
  if (!Number.isInteger(z) || z < 1 || !CLASSES[z]) {
    return sock.emit('setzhiyeRes', { data: { success: 0, msg: '没有这个职业' } });
  }
  acc.zhiye = z;
  sock.emit('setzhiyeRes', { data: { success: 1, msg: '你选择了职业：' + CLASSES[z].name } });
});

on('getrolestatus', (sock, acc) => sock.emit('updateroleinfo', { data: roleInfo(acc) }));

on('getpercent', (sock, acc) =>
  sock.emit('getpercentRes', { data: Math.min(100, Math.floor(acc.exp * 100 / expNeed(acc.lv))) }));

on('getmap', (sock) => sock.emit('getmapRes', {
  data: MAPS.map((m) => ({ ID: m.ID, name: m.name, lv: m.lv, tu: m.tu,
    guai: m.guai.map((g) => ({ id: g.id, name: g.name, tu: g.tu, map: m.ID })) })),
}));

// ---- HTTP: server list, in the compact text WWW_getJson_serverName splits on ',' and ':' ----
const serverList = JSON.stringify(ZONES.map((z, i) => ({
  ID: i + 1, port: SOCKET_PORT, name: z + '区:' + SERVER_NAMES[i], updatetime: '2024-01-01' })));

http.createServer((req, res) => {
  res.writeHead(200, { 'Content-Type': 'application/json; charset=utf-8' });
  res.end(serverList);
}).listen(HTTP_PORT, HOST, () => console.log('server list on http://' + HOST + ':' + HTTP_PORT));

// ---- Socket.IO ----
// Each other .js file here adds the events of one part of the game: module.exports = (ctx) => { ctx.on(...) }.
const ctx = { on, io, accounts, account, popup, roleInfo, stats, expNeed, MAPS, CLASSES };
for (const f of fs.readdirSync(__dirname).sort()) {
  if (f.endsWith('.js') && f !== 'server.js') require('./' + f)(ctx);
}
io.on('connection', (sock) => {
  for (const [event, h] of Object.entries(handlers)) {
    sock.on(event, (data) => {
      data = data || {};
      console.log('<-', event, data.userid || '');
      const acc = account(data);
      if (!acc && !h.open) return popup(sock, '请先登录');
      h.fn(sock, acc, data);
    });
  }
});
ioHttp.listen(SOCKET_PORT, HOST, () => console.log('socket.io on http://' + HOST + ':' + SOCKET_PORT + '/socket.io'));
