// Stand-in for the game server's skills and dungeons (not a rebuilt server): getskills, useskill (the equipped
// skills, acc.useskills, which ctx.skills.inUse hands to fights), getfuben, fuben (fought with battle.js's ctx.fight).
'use strict';

// Per class the skill names; by position the level it opens at, attack added and mana. ID = class * 100 + position.
const SKILL_NAMES = {
  1: ['剑气斩', '御剑术', '流光剑影', '剑心通明', '万剑归宗', '诛仙剑阵'],
  2: ['裂山拳', '金刚体', '霸王冲', '铁臂功', '撼地击', '不灭金身'],
  3: ['火球术', '冰锥术', '雷击术', '风刃术', '五雷正法', '三昧真火'],
  4: ['金刚掌', '般若指', '狮子吼', '大悲咒', '如来神掌', '大日如来印'],
};
const SKILL_LV = [1, 1, 1, 1, 10, 20], SKILL_ATK = [10, 15, 20, 25, 60, 120], SKILL_MP = [5, 8, 10, 12, 20, 30];
const classSkills = (zhiye) => (SKILL_NAMES[zhiye] || []).map((name, i) => ({ id: zhiye * 100 + i + 1, name,
  lv: SKILL_LV[i], gongji: SKILL_ATK[i], mp: SKILL_MP[i], des: '施展' + name + '，攻击力附加' + SKILL_ATK[i] }));

// Dungeons in list order (the client sends the 1-based position as fubenid).
const FUBEN = [
  { name: '狼穴', lv: 1, des: '青石村外的狼群巢穴', guai: [['野狼', 60, 6, 10, 3], ['狼王', 150, 12, 25, 1]] },
  { name: '黑风寨', lv: 5, des: '山贼盘踞的山寨', guai: [['山贼', 200, 20, 30, 3], ['寨主', 500, 35, 80, 1]] },
  { name: '幽冥地宫', lv: 15, des: '阴气森森的地下宫殿', guai: [['骷髅兵', 1200, 80, 150, 4], ['鬼将', 2500, 120, 300, 1]] },
  { name: '昆仑秘境', lv: 30, des: '昆仑之巅的上古秘境', guai: [['雪妖', 4000, 200, 600, 3], ['冰龙', 9000, 300, 1500, 1]] },
].map((f, i) => ({ ...f, ID: i + 1, tu: 'fuben_' + (i + 1),
  guai: f.guai.map(([name, hp, gongji, exp, num], j) => ({ name, hp, gongji, exp, num, tu: 'fuben_guai_' + (i + 1) + '_' + j })) }));

module.exports = (ctx) => {
  const known = (acc) => classSkills(acc.zhiye);
  // The equipped skills for fights, in slot order.
  const inUse = (acc) => (acc.useskills || []).map((id) => known(acc).find((s) => s.id === id)).filter(Boolean)
    .map((s) => ({ id: s.id, name: s.name, gongji: s.gongji, mp: s.mp, des: s.des }));
  ctx.skills = { inUse };

  ctx.on('getskills', (sock, acc) => sock.emit('getskillsRes', {
    data: known(acc).map((s) => ({ ID: s.id, name: s.name, des: s.des, lv: s.lv, tu: 'skill_' + s.id, BuffSum: 0,
      addAttack: s.gongji, time: 0, mp: s.mp, use: (acc.useskills || []).includes(s.id) })),
  }));

  ctx.on('useskill', (sock, acc, data) => {
    const ids = Array.isArray(data.skills) ? data.skills.map(Number) : [];
    const fail = (err) => sock.emit('useskillRes', { data: { success: 0, err } });
    if (ids.length > 4) return fail('最多只能装配四个技能');
    if (new Set(ids).size !== ids.length) return fail('同一技能不能重复装配');
    for (const id of ids) {
      const s = known(acc).find((k) => k.id === id);
      if (!s) return fail('你还没有学会这个技能');
      if (acc.lv < s.lv) return fail(s.name + '需要' + s.lv + '级开放');
    }
    acc.useskills = ids;
    sock.emit('useskillRes', { data: { success: 1 } });
  });

  ctx.on('getfuben', (sock) => sock.emit('getfubenRes', {
    data: FUBEN.map((f) => ({ ID: f.ID, name: f.name, des: f.des, lv: f.lv, tu: f.tu })),
  }));

  ctx.on('fuben', (sock, acc, data) => {
    const f = FUBEN[Number(data.fubenid) - 1];
    const fail = (msg) => { ctx.popup(sock, msg); sock.emit('fubenRes', { data: { success: false } }); };
    if (!f) return fail('没有这个地宫');
    if (acc.lv < f.lv) return fail('等级不足，' + f.name + '需要' + f.lv + '级');

    // The role fights the monsters one after another (ctx.fight of battle.js), keeping its hp and mana between them.
    let me = ctx.fighter(acc), win = true;
    const init = [{ hp: me.hp, mp: me.mp }], zhandou = [];
    for (const g of f.guai.flatMap((x) => Array(x.num).fill(x))) {
      const r = ctx.fight(me, { name: g.name, hp: g.hp, mp: 0, gongji: g.gongji, fangyu: g.gongji >> 1,
        mingzhong: 80 + f.lv, shanbi: 5, baoji: 5, skills: [] });
      zhandou.push(...r.zhandou);
      me = { ...me, hp: r.g_hp_after_fight, mp: r.zhandou[r.zhandou.length - 1].g_mp };
      if (r.g_win !== 1) { win = false; break; }
    }
    const res = { success: true, g_win: win, init: init.concat(f.guai.map((g) => ({ hp: g.hp, mp: 0, exp: g.exp,
      map: f.ID, name: g.name, tu: g.tu, num: g.num }))), zhandou, lvup: false, g_hp_after_fight: me.hp };
    if (win) Object.assign(res, ctx.reward(acc, f.guai.reduce((n, g) => n + g.exp * g.num, 0), f.lv));
    sock.emit('fubenRes', { data: res });
  });
};
