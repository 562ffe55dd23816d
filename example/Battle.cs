/*
 * Builds the battle prefabs and the battle scenes as plain objects, filling script fields by
 * reflection through Add and Set. MakePrefabs makes a missile or unit root object for each side,
 * each side using its own script class and field names. It then stores Host.Asset of every root
 * object in PhotonNetwork.Prefabs under its name. BattleScene reads those entries (shells, units,
 * Player), so MakePrefabs has to run first. BattleScene builds the UI buttons, both castles with
 * their guns, and the result and sudden-death objects, then wires them into the UI script.
 */
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The battle scenes and their prefabs. Layers: 8 left units, 9 right units, 10 left castle,
    /// 11 right castle, 2 (Ignore Raycast) arrows and shells. Colliders are 5 high so that every
    /// unit's ray meets every other unit and castle in the lane.
    /// </summary>
    public partial class Session
    {
        /// <summary>
        /// Bit masks for the unit and castle layers: a collider on layer L matches a mask when bit
        /// L is set, so RightUnits | RightCastle is 512 + 2048 = 2560 and catches layers 9 and 11.
        /// </summary>
        private const int LeftUnits = 1 << 8, RightUnits = 1 << 9, LeftCastle = 1 << 10, RightCastle = 1 << 11;
        /// <summary>
        /// This is the dictionary that networked Instantiate looks prefabs up in, so the names
        /// written in MakePrefabs are the names PhotonNetwork.Instantiate accepts.
        /// </summary>
        private static Dictionary<string, GameObject> prefabs => PhotonNetwork.Prefabs;

        private static LayerMask Mask(int layers) => layers;

        private static Transform Point(GameObject unit, string name, float x, float y = 0f) => Obj(name, unit, x, y).transform;

        /// <summary>
        /// Shared unit root with tag and layer chosen by side. Health goes to Enemy1.HP1 on the
        /// right or Enemy.HP on the left, because the two sides use separate classes with different
        /// field names.
        /// </summary>
        private static GameObject Body(string name, bool right, int hp)
        {
            var unit = Obj(name);
            unit.tag = right ? "EnemyRight" : "EnemyLeft";
            unit.layer = right ? 9 : 8;
            unit.AddComponent<SpriteRenderer>();
            unit.AddComponent<Animator>();
            Add<CapsuleCollider2D>(unit, ("size", new Vector2(0.8f, 5f)));
            if (right) Add<Enemy1>(unit, ("HP1", hp));
            else Add<Enemy>(unit, ("HP", hp));
            return unit;
        }

        /// <summary>
        /// Makes children part1 to partN, each with a SpriteRenderer, and pairs them with the names
        /// gameKost_1 to gameKost_N. With count 9 that is nine (name, GameObject) pairs ready for
        /// Set, and the cast to object keeps the tuple type equal to Set's parameter.
        /// </summary>
        private static (string, object)[] Parts(GameObject unit, int count) => Enumerable.Range(1, count)
            .Select(i => ("gameKost_" + i, (object)Add<SpriteRenderer>(Obj("part" + i, unit)).gameObject)).ToArray();

        /// <summary>
        /// Missile root on layer 2 with a trigger collider of 0.4 by 0.3, and script T filled from
        /// the given fields.
        /// </summary>
        private static GameObject Missile<T>(string name, params (string, object)[] fields) where T : Component, new()
        {
            var missile = Obj(name);
            missile.layer = 2;
            missile.AddComponent<SpriteRenderer>();
            Add<Collider2D>(missile, ("isTrigger", true), ("size", new Vector2(0.4f, 0.3f)));
            Add<T>(missile, fields);
            return missile;
        }

        private void MakePrefabs()
        {
            // The two arrow objects are kept because each elf takes its side's arrow as both boll
            // and shellBoll.
            var arrowLeft = Missile<Boll>("arrowLeft", ("Speed", 1f), ("speedBull", 6f), ("timeDestroy", 1.5f), ("RelaxDistance", 0.5f));
            var arrowRight = Missile<Boll1>("arrowRight", ("Speed", 1f), ("speedBull", 6f), ("timeDestroy", 1.5f), ("RelaxDistance", 0.5f));
            Missile<ShellScript>("shellLeft", ("speedBull", 6f), ("timeDestroy", 1.2f));
            // The right shell's class uses fields suffixed 1, and its speed is -6 where the left's
            // is 6.
            Missile<ShellScript1>("shellRight", ("speedBull1", -6f), ("timeDestroy1", 1.2f));

            var unit = Body("knightLeft", false, 6);
            Add<Knight>(unit, ("enemyLayer", Mask(RightUnits | RightCastle)), ("range", 0.6f), ("sideSpeed", 1.5f),
                ("timeBTW", 1f), ("point", Point(unit, "point", 0.5f)));
            unit = Body("knightRight", true, 6);
            Add<Knight1>(unit, ("enemyLayer", Mask(LeftUnits | LeftCastle)), ("range1", 0.6f), ("sideSpeed1", 1.5f),
                ("timeBTW", 1f), ("point1", Point(unit, "point", 0.5f)));

            unit = Body("trollLeft", false, 14);
            Add<TrollScript>(unit, ("range", 0.6f), ("timeBTW", 2f), ("point", Point(unit, "point", 1.2f)));
            unit = Body("trollRight", true, 14);
            Add<TrollScript1>(unit, ("range1", 0.6f), ("timeBTW", 2f), ("point1", Point(unit, "point", 1.2f)));

            // Left first, then right: for each side this builds a bomber, an elf and a shielder,
            // picking names, field names, masks and script classes by the flag.
            foreach (bool right in new[] { false, true })
            {
                unit = Body(right ? "bomperRight" : "bomperLeft", right, 5);
                // A bomber gets nine parts, a bomb child and an explosion child that starts
                // inactive, and its castle mask holds only the enemy castle layer.
                var fields = Parts(unit, 9).Concat(new (string, object)[] {
                    (right ? "BomBa1" : "BomBa", Add<SpriteRenderer>(Obj("bomb", unit)).gameObject),
                    (right ? "Explosion1" : "Explosion", Add<SpriteRenderer>(Obj("explosion", unit, active: false)).gameObject),
                    ("audioSourse", unit.AddComponent<AudioSource>()), ("attakckPos", Point(unit, "attakckPos", 1f)),
                    ("enemy_castle_Layer", Mask(right ? LeftCastle : RightCastle)), ("timeBOMB", 1.5f), ("attackRange", 1.5f),
                    ("length", 0.6f), ("damage", 10), ("speed", 1.2f), ("sideSpeed", 1f) }).ToArray();
                if (right) Add<SkeletScript1>(unit, fields);
                else Add<SkeletScript>(unit, fields);

                unit = Body(right ? "elfRight" : "elfLeft", right, 4);
                var arrow = right ? arrowRight : arrowLeft;
                // The elf's sideSpeed is 1 on the left and -1 on the right, and its arrows start
                // from a child at local (1, 0.3).
                fields = new (string, object)[] { ("enemyLayer", Mask(right ? LeftUnits | LeftCastle : RightUnits | RightCastle)),
                    ("range", 4f), ("sideSpeed", right ? -1f : 1f), ("timeBTW", 1.5f), ("boll", arrow), ("shellBoll", arrow),
                    ("point", Point(unit, "point", 1f)), ("spawnBoll", Point(unit, "spawnBoll", 1f, 0.3f)) };
                if (right) Add<Elf1>(unit, fields);
                else Add<Elf>(unit, fields);

                unit = Body(right ? "shielderRight" : "shielderLeft", right, 24);
                var point = Point(unit, "point", 1.6f);
                // The right shielder looks along point.right, so its point is turned round.
                if (right) point.rotation = Quaternion.Euler(0f, 180f, 0f);
                fields = Parts(unit, 8).Concat(new (string, object)[] { ("range", 0.6f), ("timeBTW", 2.5f), ("point", point) }).ToArray();
                if (right) Add<Shelder1>(unit, fields);
                else Add<Shelder>(unit, fields);
            }

            var player = Obj("Player");
            var script = Add<Player>(player, ("view", player.AddComponent<PhotonView>()));
            Set(script, ("player", script));

            // The Host.Reset handler in PhotonNetwork leaves Prefabs untouched, so entries from an
            // earlier session are dropped here before refilling.
            PhotonNetwork.Prefabs.Clear();
            // Only root objects are stored, so children such as part1 or point go along inside
            // their unit. A later root with the same name replaces an earlier entry. ToList takes
            // the roots before the loop starts.
            foreach (var prefab in Host.SceneObjects.Where(o => o.transform.parent == null).ToList())
            {
                prefabs[prefab.name] = Host.Asset(prefab);
            }
        }

        private void BattleScene(bool online)
        {
            var uiObject = Obj("UI");
            MonoBehaviour ui = online ? uiObject.AddComponent<OnlineUI>() : uiObject.AddComponent<UI>();
            var money = Label("Text (TMP) Money", uiObject);
            var money1 = Label("Text (TMP) (1) Money", uiObject);
            foreach (var (side, suffix, key) in new[] { ("Left", "", "L"), ("Right", "1", "R") })
            {
                // Each button calls, by reflection, the UI method named from side and kind: label
                // Bomber with key R gives button "Bomber R" calling ButtonRightBomper. If the
                // method is missing, GetMethod returns null and Invoke throws, which Session.Click
                // logs.
                foreach (var (label, kind) in new[] { ("Knight", "Knight"), ("Troll", "Troll"), ("Bomber", "Bomper"), ("Elf", "Elf"), ("Shielder", "Shielder") })
                    Button(label + " " + key, uiObject, () => ui.GetType().GetMethod("Button" + side + kind).Invoke(ui, null));
                // Upgrade buttons are also stored in UI fields, and the suffix picks the right
                // side, so "Income R" goes into moneyButton1 and calls SetMoneyTime1.
                foreach (var (label, method, field) in new[] { ("Limit", "SetLimit", "limitButton"), ("Income", "SetMoneyTime", "moneyButton"), ("Range", "SetLength", "rangeButton") })
                    Set(ui, (field + suffix, Button(label + " " + key, uiObject, () => ui.GetType().GetMethod(method + suffix).Invoke(ui, null))));
            }
            Button("BackToMenu", uiObject, () => ui.GetType().GetMethod("BackToMenu").Invoke(ui, null));

            var castle = Obj("CastleLeft", null, -10.5f, -2.5f);
            var castle1 = Obj("CastleRight", null, 10.5f, -2.5f);
            var guns = new List<MonoBehaviour>();
            // Left castle and gun come first, so guns[0] is the left gun and guns[1] the right one
            // when they are handed to Boost and the UI.
            foreach (var (c, right) in new[] { (castle, false), (castle1, true) })
            {
                c.tag = c.name;
                c.layer = right ? 11 : 10;
                c.AddComponent<SpriteRenderer>();
                c.AddComponent<Animator>();
                Add<Collider2D>(c, ("size", new Vector2(2f, 6f)));
                var gun = Obj(right ? "GunRight" : "GunLeft", null, right ? 9.5f : -9.5f, -1.5f);
                gun.AddComponent<SpriteRenderer>();
                // The ray start sits 0.6 towards the middle of the field, and each gun's mask
                // holds only the enemy units, not the castle.
                var rayStart = Point(gun, "rayStart", right ? -0.6f : 0.6f);
                guns.Add(right
                    ? Add<GunScript1>(gun, ("rayStart1", rayStart), ("length1", 5f), ("shell1", prefabs["shellRight"]), ("timeBTW1", 1.5f), ("enemy", Mask(LeftUnits)))
                    : Add<GunScript>(gun, ("rayStart", rayStart), ("length", 5f), ("shell", prefabs["shellLeft"]), ("timeBTW", 1.5f), ("enemy", Mask(RightUnits))));
            }
            var hpText = Label("HP Left", uiObject);
            var hpText1 = Label("HP Right", uiObject);

            var admin = Obj("AdminResult");
            admin.AddComponent<AudioSource>();
            var exit = Panel("ExitPanel", uiObject, false);
            var border = Panel("ResultBorder", uiObject, false);
            var result = Label("ResultText", border);
            var adminResult = admin.AddComponent<AdminResult>();
            Button("Pause", uiObject, adminResult.ExitTable);
            Button("Back", exit, adminResult.Bask);
            Button("Ok", exit, adminResult.Ok);

            var enemy = Add<Enemy>(castle, ("Castle", true), ("textHP", hpText), ("itog", adminResult), ("OnlineGame", online), ("hp", 100));
            var enemy1 = Add<Enemy1>(castle1, ("Castle1", true), ("textHP1", hpText1), ("itog", adminResult), ("OnlineGame", online), ("hp1", 100));
            Set(adminResult, ("exit", exit), ("border", border), ("text", result.gameObject), ("textResult", result),
                ("Castl", enemy), ("Castl1", enemy1), ("itog", adminResult));

            var deathMode = Obj("DeathMode", uiObject);
            Add<SuddenDeath>(deathMode, ("pr_DeathTime", 60), ("deathTime", Label("DeathTime", deathMode)), ("Castl", enemy), ("Castl1", enemy1), ("itog", adminResult));
            Add<Boost>(Obj("Boost"), ("gunScript", guns[0]), ("gunScript1", guns[1]));

            Set(ui, ("obj_DeathMode", deathMode), ("managerSource", uiObject.AddComponent<AudioSource>()), ("BoostUP", new AudioClip()),
                ("limitSpr", Art("limit up")), ("moneySpr", Art("income up")), ("gunScript", guns[0]), ("gunScript1", guns[1]),
                ("spawnEnemyLeft", Obj("SpawnLeft", null, -8.090411f, -2f).transform), ("spawnEnemyRight", Obj("SpawnRight", null, 8.090411f, -2f).transform),
                ("textMoney", money), ("textMoney1", money1));
            foreach (var name in new[] { "knight", "troll", "bomper", "elf", "shielder" })
                Set(ui, (name + "Left", prefabs[name + "Left"]), (name + "Right", prefabs[name + "Right"]));

            // The offline scene ends here; only the online one gets the player label, the lock
            // panels and GameManage with the Player prefab.
            if (!online) return;
            Set(ui, ("players", Label("Players", uiObject)));
            Panel("LockLeft", uiObject);
            Panel("LockRight", uiObject);
            Add<GameManage>(Obj("GameManage"), ("player", prefabs["Player"]));
        }
    }
}
