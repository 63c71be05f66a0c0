/*
 * Builds scene content in code: named objects placed under a parent, ScriptableObject assets, and
 * UI pieces. Label, Btn and Panel all start from Go and then add one UI component. Float wraps a
 * freshly made FloatVariable in a FloatReference. Sound and CoinLabel wire the sound and coin
 * objects that both scene builders create, and the layer numbers here are shared by the colliders
 * and layer masks those builders set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a scene file holds, made in code: objects, components and inspector values.
/// </summary>
public static class Build
{
    /// <summary>
    /// Layer indices. Masks are made from them as 1 &lt;&lt; layer, so EnemyLayer 8 gives mask 256
    /// and PlayerLayer 9 gives 512.
    /// </summary>
    public const int EnemyLayer = 8, PlayerLayer = 9, GroundLayer = 10;

    public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set before localPosition, so x, y and z end up relative to the parent.
        // With no parent the object stays at the scene root.
        if (parent != null) go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, z);
        // The active flag is applied last, so an inactive object still gets its position.
        // Components that callers add afterwards do not get Awake until the object is activated.
        go.SetActive(active);
        return go;
    }

    public static T Asset<T>(string name) where T : ScriptableObject
    {
        var asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        return asset;
    }

    public static FloatReference Float(float value)
    {
        // Each call makes its own FloatVariable, so two Float calls never share a value. Only
        // holders given the same FloatReference read the same number.
        var variable = Asset<FloatVariable>("FloatVariable");
        variable.value = value;
        return new FloatReference { Variable = variable };
    }

    /// <summary>
    /// Gives a new T with nothing set but its name.
    /// </summary>
    public static T Placeholder<T>(string name) where T : Object, new() => new T { name = name };

    public static Text Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
    {
        var label = Go(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Button Btn(string name, Transform parent, float x = 0, float y = 0, bool interactable = true)
    {
        var button = Go(name, parent, x, y).AddComponent<Button>();
        button.interactable = interactable;
        return button;
    }

    /// <summary>A panel that opens by scaling up from 0.</summary>
    public static GameObject Panel(string name, Transform parent, float scale = 0, bool active = true)
    {
        var panel = Go(name, parent, 640, 360, 0, active);
        panel.AddComponent<Image>();
        // The default scale of 0 leaves the panel at zero size until something scales it up.
        // Program.Show also skips the children of such a panel.
        panel.transform.localScale = Vector3.one * scale;
        return panel;
    }

    public static void Box(GameObject go, float x, float y, float z, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
    }

    public static SoundManager Sound()
    {
        var go = Go("SoundManager");
        // The AudioSource must be added first. The object is active, so SoundManager's Awake runs
        // during AddComponent and looks the AudioSource up at that moment.
        go.AddComponent<AudioSource>();
        var sound = go.AddComponent<SoundManager>();
        sound.clickClip = Placeholder<AudioClip>("click");
        sound.coinClip = Placeholder<AudioClip>("coin");
        sound.gameWinClip = Placeholder<AudioClip>("win");
        sound.winStarClip = Placeholder<AudioClip>("star");
        sound.blastClip = Placeholder<AudioClip>("blast");
        return sound;
    }

    public static Coins CoinLabel(Transform canvas)
    {
        var coins = Go("Coins").AddComponent<Coins>();
        // The Coins component sits at the scene root, while its label goes under the canvas near
        // the top right at (1200, 690).
        coins.txtCoin = Label("txtCoin", canvas, "0", 1200, 690);
        return coins;
    }
}
