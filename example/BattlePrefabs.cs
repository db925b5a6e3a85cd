/*
 * Builds the battle's prefabs, each inside an EngineHost.BuildingAssets scope. RegisterPrefabs
 * puts three enemy units, three ally units and sixteen finishers under Prefabs/… paths.
 * MakeObjectPrefabs, MakeUIPrefabs, MakeNoticeMessagePrefab and MakeTreasurePrefab return prefabs
 * that BattleScene.Build hands to the scene's managers and parts. Units and bullets share the Box
 * helper from the other half of this partial class: unit boxes are solid and bullet boxes are
 * triggers. Each finisher's component type is found by reflection from its numbered name.
 */
using EnergyBarToolkit;
using PicaVoxel;
using UnityEngine;

// The battle's prefabs: those Resources.Load asks for by path (units, enemies, finishers), registered once, and those
// the scene's objects hold (bullets, gauges, notice message, treasure), made with each scene as assets.
// Bullets hit by their trigger boxes and names ("PlayerBullet", "Bullet", "EnemyBullet"; fever bullets by the tag
// "Bullet"), and break voxels with their Exploder.
public static partial class BattleScene
{
    public static void RegisterPrefabs()
    {
        // The using block closes the BuildingAssets scope even if a make or registration inside it
        // throws.
        using (EngineHost.BuildingAssets())
        {
            Enemy<ShortRangeEnemyUnit>("ShortRangeEnemyUnit");
            Enemy<MiddleRangeEnemyUnit>("MiddleRangeEnemyUnit");
            Enemy<LongRangeEnemyUnit>("LongRangeEnemyUnit");
            Ally<ShortRangeUnit>("ShortRangeUnit");
            Ally<MiddleRangeUnit>("MiddleRangeUnit");
            Ally<LongRangeUnit>("LongRangeUnit");
            // D3 pads n to three digits, so the names run Finisher001 to Finisher016 and the paths
            // run Prefabs/Finisher/Finisher001 to Prefabs/Finisher/Finisher016.
            for (int n = 1; n <= 16; n++)
            {
                string name = "Finisher" + n.ToString("D3");
                GameObject go = Kit.Make(name);
                GameObject voxel = Kit.Make("voxel", go);
                // Only the voxel child carries the Exploder, with radius 2, the same as the player
                // bullet's.
                Kit.Add<Exploder>(voxel).ExplosionRadius = 2f;
                // Assembly.GetType wants a full type name, so this lookup needs a class with
                // exactly this name and no namespace in BaseFinisher's assembly.
                Component finisher = go.AddComponent(typeof(BaseFinisher).Assembly.GetType(name));
                // The concrete type is known only at run time, so the voxel child is stored
                // through reflection; the type needs a public instance field named voxel, or
                // GetField gives null.
                finisher.GetType().GetField("voxel").SetValue(finisher, voxel);
                EngineHost.RegisterPrefab("Prefabs/Finisher/" + name, go);
            }
        }
    }

    /// <summary>
    /// Enemies get a Timer and a Rigidbody as well as the solid 1.2 × 2.6 × 1.2 box centred 1.5 up,
    /// which spans heights 0.2 to 2.8; Ally below uses the same box without the Timer or Rigidbody.
    /// </summary>
    static void Enemy<T>(string name) where T : EnemyUnit
    {
        GameObject go = Kit.Make(name);
        Kit.Add<Timer>(go);
        Box(go, new Vector3(0f, 1.5f, 0f), new Vector3(1.2f, 2.6f, 1.2f), false);
        Kit.Add<Rigidbody>(go);
        Kit.Add<T>(go);
        EngineHost.RegisterPrefab("Prefabs/EnemyUnit/" + name, go);
    }

    static void Ally<T>(string name) where T : AllyUnit
    {
        GameObject go = Kit.Make(name);
        Box(go, new Vector3(0f, 1.5f, 0f), new Vector3(1.2f, 2.6f, 1.2f), false);
        Kit.Add<T>(go);
        EngineHost.RegisterPrefab("Prefabs/Unit/" + name, go);
    }

    /// <summary>
    /// The bullet radii are 2 for the player bullet, 1 for the ordinary bullet and 0 for the enemy
    /// and fever bullets, so only the first two get an Exploder.
    /// </summary>
    static BattleObjectManager.Prefab MakeObjectPrefabs()
    {
        using (EngineHost.BuildingAssets())
        {
            BattleObjectManager.Prefab prefabs = new BattleObjectManager.Prefab();
            prefabs.playerBullet = Bullet("PlayerBullet", 2f);
            Kit.Add<PlayerBullet>(prefabs.playerBullet);
            prefabs.bullet = Bullet("Bullet", 1f);
            Kit.Add<Bullet>(prefabs.bullet);
            prefabs.enemyBullet = Bullet("EnemyBullet", 0f);
            Kit.Add<EnemyBullet>(prefabs.enemyBullet);
            prefabs.feverBullete = Bullet("FeverBullet", 0f);
            prefabs.feverBullete.tag = "Bullet";
            FeverBullet feverBullet = Kit.Add<FeverBullet>(prefabs.feverBullete);
            // The glitter and both hit effects are plain objects made in this assets scope, and
            // only the glitter gets a component.
            feverBullet.glitterEffectPrefab = Kit.Make("FeverBulletGlitter");
            Kit.Add<FeverBulletGlitterEffect>(feverBullet.glitterEffectPrefab);
            feverBullet.hitEffect01Prefab = Kit.Make("FeverHitEffect01");
            feverBullet.hitEffect02Prefab = Kit.Make("FeverHitEffect02");
            prefabs.summonEffect = Kit.Make("SummonEffect");
            Kit.Add<SummonEffect>(prefabs.summonEffect);
            return prefabs;
        }
    }

    /// <summary>
    /// A 0.5 trigger cube centred on the bullet's origin; a radius of 0 or less, as for
    /// EnemyBullet, leaves out the Exploder.
    /// </summary>
    static GameObject Bullet(string name, float explosionRadius)
    {
        GameObject go = Kit.Make(name);
        Box(go, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f), true);
        if (explosionRadius > 0f)
        {
            Kit.Add<Exploder>(go).ExplosionRadius = explosionRadius;
        }
        return go;
    }

    static BattleUIManager.Prefab MakeUIPrefabs()
    {
        using (EngineHost.BuildingAssets())
        {
            BattleUIManager.Prefab prefabs = new BattleUIManager.Prefab();
            prefabs.enemyHitPointGauge = FollowBar("EnemyHitPointGauge");
            EnemyHitPointGauge enemyGauge = Kit.Add<EnemyHitPointGauge>(prefabs.enemyHitPointGauge);
            enemyGauge.icon = Kit.MakeImage("Icon", prefabs.enemyHitPointGauge).gameObject;
            // The EnergyBar came from FollowBar, so GetComponent finds it, and the gauge's
            // OnFinished listens to its onValueShown.
            prefabs.enemyHitPointGauge.GetComponent<EnergyBar>().onValueShown.AddListener(enemyGauge.OnFinished);
            prefabs.feverCountGauge = FollowBar("FeverCountGauge");
            Kit.Add<FeverCountGauge>(prefabs.feverCountGauge);
            return prefabs;
        }
    }

    /// <summary>
    /// Bar from BattleScene.cs with a null parent, plus an EnergyBarFollowObject; both gauge
    /// prefabs are made this way.
    /// </summary>
    static GameObject FollowBar(string name)
    {
        GameObject go = Bar(name, null);
        Kit.Add<EnergyBarFollowObject>(go);
        return go;
    }

    /// <summary>
    /// The frame and two message texts are wired into BattleNoticeMessage; Build hands the result
    /// to BattleNotice.messagePrefab.
    /// </summary>
    static GameObject MakeNoticeMessagePrefab()
    {
        using (EngineHost.BuildingAssets())
        {
            GameObject go = Kit.MakeUI("BattleNoticeMessage");
            BattleNoticeMessage message = Kit.Add<BattleNoticeMessage>(go);
            message.frame = Kit.MakeImage("Frame", go).gameObject;
            message.textObject1 = Kit.MakeText("Message1", go).gameObject;
            message.textObject2 = Kit.MakeText("Message2", go).gameObject;
            return go;
        }
    }

    /// <summary>
    /// Five numbered treasure models and a glitter effect hang off ScatteredTreasure's fields;
    /// MakeLord gives the result to TreasureEffect.treasurePrefab.
    /// </summary>
    static GameObject MakeTreasurePrefab()
    {
        using (EngineHost.BuildingAssets())
        {
            GameObject go = Kit.Make("ScatteredTreasure");
            Kit.Add<Rigidbody>(go);
            Kit.Add<Timer>(go);
            ScatteredTreasure treasure = Kit.Add<ScatteredTreasure>(go);
            treasure.prefabs = new ScatteredTreasure.Prefab();
            treasure.prefabs.treasure001 = Kit.Make("Treasure001");
            treasure.prefabs.treasure002 = Kit.Make("Treasure002");
            treasure.prefabs.treasure003 = Kit.Make("Treasure003");
            treasure.prefabs.treasure004 = Kit.Make("Treasure004");
            treasure.prefabs.treasure005 = Kit.Make("Treasure005");
            treasure.glitterEffectPrefab = Kit.Make("TreasureGlitter");
            Kit.Add<TreasureGlitterEffect>(treasure.glitterEffectPrefab);
            return go;
        }
    }
}
