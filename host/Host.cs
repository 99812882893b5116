// The host: it does the Unity engine's part for the game's scripts. It builds the objects that
// live across scenes and each scene's objects in code, runs frames, and reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for the engine's side of the game: Main feeds console lines to Execute, Start
/// registers BuildScene as the scene builder Engine calls on each later load, and every scene is
/// built into inactive roots queued in building. Frame's Running only picks behaviours whose object
/// is active in the hierarchy, so no script runs until BuildScene switches the roots on after every
/// field is filled.
/// </summary>
public static class Host
{
    /// <summary>
    /// Seconds handed to Engine.Frame as the delta time of each frame; at 0.02, "frames 50" runs
    /// one second of game time.
    /// </summary>
    public const float FrameStep = 0.02f;

    // Objects that the scripts only ever switch on start off, as the scenes have them.
    static readonly Regex startsOff = new Regex(@"^(inappShopContainer|surprizeContainer|\w+PickContainer|\w+ConfirmContainer|prizeBox|prize\d|loadingContainer|upgradeCarMenu\dContainer|setVisuals\w+|setStatsContainer|missionCompleteContainer|missionCompleteBestResultText|mainQuestContainer)$");
    /// <summary>
    /// Fill takes the first entry whose suffix ends an array field's name, so a field ending
    /// "ColorChecks" gets 9 elements; every scene-type array field must end in one of these
    /// suffixes, or First throws and the build stops.
    /// </summary>
    static readonly (string suffix, int length)[] arrayLengths = {
        ("ColorLocks", 8), ("ColorChecks", 9), ("DampLocks", 4), ("DampChecks", 5),
        ("wheelsLocks", 4), ("wheelsChecks", 5), ("MissionLocks", 4), ("checkpoints", 3) };
    /// <summary>
    /// Group 1 is the racing mode and group 2 its number: "trialRacingGameplay3" gives trial
    /// mission 3, while timeRacingGameplay2 and radarRacingGameplay1 give 0; freeRideGameplay and
    /// freeRideStuntmapGameplay match the second branch, where group 1 is empty.
    /// </summary>
    static readonly Regex gameplayScene = new Regex(@"^(timeRacingGameplay|radarRacingGameplay|trialRacingGameplay)(\d+)$|^freeRide(Stuntmap)?Gameplay$");
    /// <summary>
    /// Roots made by RootObject since the last BuildScene ended; BuildScene switches them on and
    /// clears the list.
    /// </summary>
    static readonly List<GameObject> building = new List<GameObject>();

    public static void Main()
    {
        // Runs first so the garage exists and has had its first frame before any command.
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Echoes each command when input comes from a file or pipe, so the output reads as a
            // transcript.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            // The loop also ends when input runs out.
            if (!Execute(line)) break;
        }
    }

    /// <summary>Builds the objects that live across scenes with the garage and runs its first frame.</summary>
    public static void Start()
    {
        Engine.sceneBuilder = BuildScene;
        Root<NewPersistentPlayerData>();
        Root<AdToAppDemoGUI>();
        Root<IAPDirector>();
        Root<AnalyticsDirector>();
        Root<NativeFunctons>();
        Root<DontDestroySingleton>();
        Root<TutelaStuff>();
        BuildScene("garage");
        Engine.Frame(FrameStep);
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Execute(string line)
    {
        // Empty entries are dropped, so repeated spaces don't create words and a blank line does
        // nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "tap":
                    // Trailing words become int arguments, as in "tap IAPDirector.BuyConsumable
                    // 0". A frame runs only if the call left a scene load pending; that scene is
                    // built at once and the frame then runs its Start methods.
                    Tap(words[1], words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
                    if (Engine.LoadPendingScene()) Engine.Frame(FrameStep);
                    break;
                case "set":
                    string[] target = words[1].Split('.');
                    // Picks the first live script of that type name. A missing field gives a null
                    // FieldInfo, and SetValue then throws into the catch below. The invariant
                    // culture makes "0.5" parse with a dot.
                    MonoBehaviour script = Engine.AllComponents.OfType<MonoBehaviour>().First(c => c.GetType().Name == target[0]);
                    FieldInfo field = script.GetType().GetField(target[1]);
                    field.SetValue(script, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                    break;
                case "key":
                    // No frame runs here; a later "frames" command lets Update see the key.
                    Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "frames":
                    // A count of zero or less runs no frame. Each frame loads any pending scene at
                    // its end.
                    for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(FrameStep);
                    break;
                case "load":
                    SceneManager.LoadScene(words[1]);
                    // Builds the scene at once, so the frame after it runs the new scripts' Start.
                    Engine.LoadPendingScene();
                    Engine.Frame(FrameStep);
                    break;
                case "show":
                    // With a name, prints only the first live object of that name, at any depth,
                    // with its subtree; without one, every root.
                    IEnumerable<GameObject> roots = words.Length > 1
                        ? Engine.AllObjects.Where(o => o.name == words[1]).Take(1)
                        : Engine.RootObjects;
                    foreach (GameObject root in roots) Show(root.transform, "");
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("commands: tap [Component.]Method [int], set Component.field value, key KeyCode, frames n, load scene, show [name], quit");
                    break;
            }
        }
        catch (Exception e)
        {
            // Methods run through reflection have their exceptions wrapped in a
            // TargetInvocationException, so the inner message is the useful one. Every failure,
            // such as a missing word, a bad number or no match for First, ends up here, and the
            // loop goes on.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
        return true;
    }

    /// <summary>Calls a public method on the live component that has it, as a button or an SDK does.</summary>
    static void Tap(string name, object[] args)
    {
        // "Type.Method" limits the search to that type. A bare "Method" calls the first live
        // script, in Engine's object order, that has a public instance method of that name taking
        // exactly args.Length parameters. Only one call is made.
        string[] parts = name.Split('.');
        string typeName = parts.Length > 1 ? parts[0] : null;
        string methodName = parts[parts.Length - 1];
        foreach (MonoBehaviour script in Engine.AllComponents.OfType<MonoBehaviour>())
        {
            if (typeName != null && script.GetType().Name != typeName) continue;
            MethodInfo method = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null) continue;
            method.Invoke(script, args);
            return;
        }
        Console.WriteLine("no live component has " + name);
    }

    static void Show(Transform transform, string indent)
    {
        GameObject go = transform.gameObject;
        // One line per object, indented two spaces per level, with "(off)" when the object itself
        // is inactive.
        var line = new List<string> { indent + go.name + (go.activeSelf ? "" : " (off)") };
        // The test uses the local position, but the printed value is the world position.
        if (transform.localPosition.x != 0 || transform.localPosition.y != 0 || transform.localPosition.z != 0)
            line.Add("at " + transform.position);
        foreach (Component component in go.GetComponents<Component>())
        {
            if (component is Text text) line.Add("\"" + text.text + "\"");
            if (component is Image image) line.Add("width " + image.rectTransform.rect.width);
            if (component is Camera camera) line.Add("camera " + (camera.enabled ? "on" : "off"));
            if (component is MeshRenderer meshRenderer)
                line.AddRange(meshRenderer.materials.Select(m => m.name + " " + m.GetColor("_BaseColor")));
            if (component is MonoBehaviour script)
            {
                // Shows only public instance fields of primitive or enum type, which leaves out
                // strings and object references, and skips fields declared on Behaviour. A script
                // with none of these gets no braces.
                var values = script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Where(f => f.DeclaringType != typeof(Behaviour) && (f.FieldType.IsPrimitive || f.FieldType.IsEnum))
                    .Select(f => f.Name + "=" + Convert.ToString(f.GetValue(script), CultureInfo.InvariantCulture)).ToList();
                if (values.Count > 0) line.Add(script.GetType().Name + "{" + string.Join(", ", values) + "}");
            }
        }
        Console.WriteLine(string.Join("  ", line));
        foreach (Transform child in transform) Show(child, indent + "  ");
    }

    /// <summary>Builds a scene switched off, fills its scripts' fields, then switches it on.</summary>
    public static void BuildScene(string name)
    {
        // "garage" builds the garage; a gameplay name passes its trial mission number, or 0. An
        // unknown name builds nothing, but any queued roots are still switched on.
        Match gameplay = gameplayScene.Match(name);
        if (name == "garage")
            BuildGarage();
        else if (gameplay.Success)
            BuildGameplay(gameplay.Groups[1].Value == "trialRacingGameplay" ? int.Parse(gameplay.Groups[2].Value) : 0);
        else
            Console.WriteLine("no scene " + name);
        // Also switches on the persistent roots that Start queued, in the order they were made,
        // together with the garage.
        foreach (GameObject root in building) root.SetActive(true);
        // Cleared so the next scene doesn't switch these roots on again.
        building.Clear();
    }

    static void BuildGarage()
    {
        // Ta4kaTuning finds BodyFront, BodyBack and Rim1-Rim5 under each child of the car by name,
        // and matches materials by their names, so these names must stay as they are.
        Transform car = RootObject("car").transform;
        Part(car, "BodyFront", "BodyMeshColor", "GlassMeshColor", "FrontHeadlampsMeshColor");
        Part(car, "BodyBack", "BodyMeshColor", "BackHeadlampsMeshColor");
        for (int wheel = 1; wheel <= 4; wheel++)
        {
            Transform wheelObject = Part(car, "Wheel" + wheel).transform;
            for (int rim = 1; rim <= 5; rim++) Part(wheelObject, "Rim" + rim, "WheelsMeshColor");
        }
        // Made before the director, so it comes first in building.
        Root<Ta4kaTuning>();
        NewGarageDirector director = Root<NewGarageDirector>();
        // Set before Fill, which keeps non-null fields, so theCar stays this car and is not given
        // a blank child.
        director.theCar = car;
        Fill(director);
    }

    /// <summary>The car, its director, the driving buttons, the menus and the city; a trial mission when trialMission > 0.</summary>
    static void BuildGameplay(int trialMission)
    {
        GameObject car = RootObject("car");
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleButtonInput>();
        VehicleGameplayController carController = car.AddComponent<VehicleGameplayController>();
        carController.bodyMesh = Part(car.transform, "bodyMesh", "BodyMeshColor");
        // The centre of mass sits 0.5 above the car's origin.
        carController.centerOfMass = Part(car.transform, "centerOfMass");
        carController.centerOfMass.transform.localPosition = new Vector3(0, 0.5f, 0);

        GameplayDirector director = Root<GameplayDirector>();
        // Set before Fill so theCar is kept; mainCameraAnchor and any other empty scene fields get
        // children.
        director.theCar = car;
        Fill(director);
        Root<DriveControllerScript>();
        Root<GameMenusDirectorScript>();

        // Each group has a near and a far object, and a block without a renderer holding both.
        ViewRangeScript city = Root<ViewRangeScript>();
        city.theCar = car;
        Fill(city);
        foreach (FieldInfo field in typeof(ViewRangeScript).GetFields())
        {
            // Every field whose name ends in "Range" is set to 50.
            if (field.Name.EndsWith("Range")) field.SetValue(city, 50);
            if (field.FieldType != typeof(GameObject) || field.Name == "theCar") continue;
            // The cast relies on Fill having already given each GameObject field a child. Relative
            // to the group, near sits at x 20 and far at 120. The block sits at 60, so its near
            // lands at 60 - 40 = 20 and its far at 60 + 60 = 120, the same places as the group's
            // own pair.
            Transform group = ((GameObject)field.GetValue(city)).transform;
            Part(group, "near", "City").transform.localPosition = new Vector3(20, 0, 0);
            Part(group, "far", "City").transform.localPosition = new Vector3(120, 0, 0);
            Transform block = Part(group, "block").transform;
            block.localPosition = new Vector3(60, 0, 0);
            Part(block, "near", "City").transform.localPosition = new Vector3(-40, 0, 0);
            Part(block, "far", "City").transform.localPosition = new Vector3(60, 0, 0);
        }

        if (trialMission > 0)
        {
            TrialRacingGameplayDirector trial = Root<TrialRacingGameplayDirector>();
            // thisMissionNum is zero-based: trialRacingGameplay1 gives mission 0.
            trial.thisMissionNum = trialMission - 1;
            // Three respawn points 100 apart along x, facing 0, 90 and 180 degrees about y. They
            // are set before Fill, which leaves them alone.
            trial.respawnPoints = new[] { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(200, 0, 0) };
            trial.respawnRotations = new[] { new Vector3(0, 0, 0), new Vector3(0, 90, 0), new Vector3(0, 180, 0) };
            Fill(trial);
        }
    }

    static GameObject RootObject(string name)
    {
        // Made inactive and queued in building, so the root wakes only at the end of BuildScene.
        GameObject go = new GameObject(name);
        go.SetActive(false);
        building.Add(go);
        return go;
    }

    /// <summary>
    /// The root object is named after the type, for example "GameplayDirector".
    /// </summary>
    static T Root<T>() where T : MonoBehaviour, new() => RootObject(typeof(T).Name).AddComponent<T>();

    /// <summary>A blank placeholder part, with a renderer when it has materials (white at first).</summary>
    static GameObject Part(Transform parent, string name, params string[] materials)
    {
        GameObject go = new GameObject(name);
        // Parts aren't queued; they become active along with their root.
        go.transform.parent = parent;
        if (materials.Length > 0)
        {
            // One material per name, each set to white so Ta4kaTuning's colours show as changes.
            go.AddComponent<MeshRenderer>().sharedMaterials = materials.Select(m => new Material(m)).ToArray();
            foreach (Material material in go.GetComponent<MeshRenderer>().sharedMaterials)
                material.SetColor("_BaseColor", new Color(1, 1, 1));
        }
        return go;
    }

    /// <summary>Gives each empty public field of a scene type (or array of one) a child object named after it.</summary>
    static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Any value already set is kept; null strings and other non-scene fields are left as
            // they are.
            if (field.GetValue(script) != null) continue;
            Type type = field.FieldType;
            if (type.IsArray && IsSceneType(type.GetElementType()))
            {
                int length = arrayLengths.First(a => field.Name.EndsWith(a.suffix)).length;
                Array array = Array.CreateInstance(type.GetElementType(), length);
                for (int i = 0; i < length; i++)
                    array.SetValue(Child(script.transform, field.Name + "[" + i + "]", type.GetElementType()), i);
                field.SetValue(script, array);
            }
            else if (IsSceneType(type))
            {
                field.SetValue(script, Child(script.transform, field.Name, type));
            }
        }
    }

    static bool IsSceneType(Type type) =>
        type == typeof(GameObject) || type == typeof(Transform) || type == typeof(Camera) || type == typeof(Text) || type == typeof(Image);

    static object Child(Transform parent, string name, Type type)
    {
        GameObject go = Part(parent, name);
        // The pattern is anchored, so array elements with their "[i]" names never start off; a
        // single field such as "missionCompleteContainer" does.
        if (startsOff.IsMatch(name)) go.SetActive(false);
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform)) return go.transform;
        if (type == typeof(Camera)) return go.AddComponent<Camera>();
        if (type == typeof(Text)) return go.AddComponent<Text>();
        // Only Image reaches this point, since IsSceneType allows just these five types. It starts
        // 200 by 20.
        Image image = go.AddComponent<Image>();
        image.rectTransform.sizeDelta = new Vector2(200, 20);
        return image;
    }
}
