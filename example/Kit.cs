/*
 * Builds Unity objects in code instead of loading them from scene or prefab files. Make creates a
 * named object and can parent it, and MakeUI adds a RectTransform to that. MakeText, MakeImage and
 * MakeButton each add their UI components on top of MakeUI, and MakeTransition and MakePopup
 * combine these into larger widgets. RegisterVoxelModels loads the master data itself, then
 * creates one placeholder voxel box for each distinct prefab path it finds and registers that box
 * with EngineHost under the path.
 */
using System.Collections.Generic;
using PicaVoxel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Helpers the scene builders share: Unity's scene and prefab files are not here, so each scene is built in code.
public static class Kit
{
    public static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the child's local position, rotation and scale, so the new
            // object sits at its parent's origin instead of keeping a world position.
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    public static GameObject MakeUI(string name, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        // MakeText, MakeImage, MakeButton, MakeTransition and MakePopup all go through this, so
        // each of their objects has a RectTransform before its Text, Image or Button is added.
        go.AddComponent<RectTransform>();
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    public static Text MakeText(string name, GameObject parent, string text = "")
    {
        Text label = MakeUI(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Image MakeImage(string name, GameObject parent)
    {
        return MakeUI(name, parent).AddComponent<Image>();
    }

    public static Button MakeButton(string name, GameObject parent, UnityAction onClick, string label = null)
    {
        // The Image goes on before the Button. A child label named name + "Label" is then added;
        // for example, MakeButton("StartButton", canvas, f, "START") gets a StartButtonLabel
        // reading START, and with a null label it would read StartButton.
        GameObject go = MakeUI(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        MakeText(name + "Label", go, label ?? name);
        return button;
    }

    // What an animation clip does to the parts it shows and hides.
    public static void SetActive(GameObject[] objects, bool value)
    {
        foreach (GameObject go in objects)
        {
            // Only objects whose own active flag differs from value get a SetActive call, so
            // objects already in that state are left untouched.
            if (go.activeSelf != value)
            {
                go.SetActive(value);
            }
        }
    }

    public static Animator Clips(GameObject go, params (string state, float length, string message)[] clips)
    {
        // If the object already has an Animator, it is reused, so calling this again adds more
        // states to the same Animator.
        Animator animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
        foreach (var clip in clips)
        {
            // Each tuple becomes one state; for example, ("Close", 0.2f,
            // "OnCompleteCloseAnimation") adds a 0.2-second Close state that carries that message
            // name, while a null message passes nothing.
            animator.AddClip(clip.state, clip.length, clip.message);
        }
        return animator;
    }

    // A blank placeholder model: a filled box of voxels with the Hitbox child PicaVoxelObject looks for.
    public static GameObject VoxelModel(string name, int sx, int sy, int sz, float voxelSize)
    {
        // The using block disposes the BuildingAssets scope even though the method returns from
        // inside it.
        using (EngineHost.BuildingAssets())
        {
            GameObject go = Make(name);
            go.tag = "PicaVoxelVolume";
            go.AddComponent<Volume>().Fill(sx, sy, sz, voxelSize);
            Make("Hitbox", go);
            return go;
        }
    }

    public static void RegisterVoxelModels()
    {
        MasterDataManager.Instance.Initialize();
        var models = new Dictionary<string, GameObject>();
        // Skips a path that is null or empty, or one that is already in models, so units that
        // share an attack prefab get only one model. The object name is the text after the last
        // slash: "Vox/Unit/Knight" gives "Knight", and a path with no slash gives LastIndexOf -1 +
        // 1 = 0, which keeps the whole string.
        void Model(string path, int sx, int sy, int sz, float size)
        {
            if (!string.IsNullOrEmpty(path) && !models.ContainsKey(path))
            {
                models[path] = VoxelModel(path.Substring(path.LastIndexOf('/') + 1), sx, sy, sz, size);
                EngineHost.RegisterPrefab(path, models[path]);
            }
        }
        foreach (MasterStageDto stage in MasterDataManager.Instance.StageData)
        {
            // Castles are 6×6×6 boxes with a voxel size of 1, unit and lord bodies are 2×3×2 at
            // 0.5, and attacks are a single voxel at 0.3.
            Model("Vox/Castle/" + stage.castlePrefab, 6, 6, 6, 1f);
        }
        foreach (MasterUnitDto unit in MasterDataManager.Instance.Unit)
        {
            Model("Vox/Unit/" + unit.unitPrefab, 2, 3, 2, 0.5f);
            Model("Vox/Attack/" + unit.attackPrefab, 1, 1, 1, 0.3f);
        }
        foreach (MasterEnemyUnitDto enemy in MasterDataManager.Instance.EnemyUnit)
        {
            Model("Vox/Enemy/" + enemy.unitPrefab, 2, 3, 2, 0.5f);
            Model("Vox/Attack/" + enemy.attackPrefab, 1, 1, 1, 0.3f);
        }
        foreach (MasterLordUnitDto lord in MasterDataManager.Instance.LordUnit)
        {
            Model("Vox/Lord/" + lord.unitPrefab, 2, 3, 2, 0.5f);
        }
    }

    public static TransitionEffect MakeTransition(GameObject canvas)
    {
        GameObject go = MakeUI("TransitionEffect", canvas);
        TransitionEffect effect = go.AddComponent<TransitionEffect>();
        // The in and out effects are separate child objects, each with its own EMTransition, under
        // the object that holds the TransitionEffect.
        effect.inEffect = MakeUI("TransitionIn", go);
        effect.inEffect.AddComponent<EMTransition>();
        effect.outEffect = MakeUI("TransitionOut", go);
        effect.outEffect.AddComponent<EMTransition>();
        return effect;
    }

    public static PopupWindow MakePopup(GameObject canvas)
    {
        GameObject go = MakeUI("PopupWindow", canvas);
        PopupWindow popup = go.AddComponent<PopupWindow>();
        popup.text = MakeText("PopupText", go);
        // Both clips last 0.2 seconds. Only Close carries the OnCompleteCloseAnimation message,
        // and the OK button calls the popup's own OnClickCloseButton.
        popup.animator = Clips(go, ("Open", 0.2f, null), ("Close", 0.2f, "OnCompleteCloseAnimation"));
        MakeButton("PopupCloseButton", go, popup.OnClickCloseButton, "OK");
        return popup;
    }
}
