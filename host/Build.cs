// The host's part: helpers that make the placeholder objects (no art) a scene is built from.
using System.Reflection;
using UnityEngine;

namespace GameHost
{
    public static class Build
    {
        /// <summary>
        /// Parents the new object before setting localPosition, so x, y, z are offsets from the
        /// parent; with a null parent the object sits at the scene root and the offsets are world
        /// coordinates.
        /// </summary>
        public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        /// <summary>A screen element: GameObject2D of the given pixel size, a sprite and T.</summary>
        public static T Ui<T>(string name, Transform parent, float x = 0, float y = 0, int width = 200, int height = 100) where T : Component
        {
            // Item and default sizes start equal, and Resize and Reposition are off, so a child
            // element keeps its pixel size and its place relative to its parent; Place turns both
            // on for top-level elements.
            GameObject go = Obj(name, parent, x, y);
            GameObject2D g = go.AddComponent<GameObject2D>();
            g.itemWidth = width;
            g.itemHeight = height;
            g.defaultWidth = width;
            g.defaultHeight = height;
            g.Resize = false;
            g.Reposition = false;
            go.AddComponent<SpriteRenderer>();
            // T is attached last, so the GameObject2D and SpriteRenderer are already on the object
            // when T is added.
            return go.AddComponent<T>();
        }

        /// <summary>
        /// A scene's top-level element, laid out by its own GameObject2D: anchored to a screen
        /// point, offset by x, y pixels of the 1280x720 layout (kept as a share of the screen),
        /// and scaled by the screen height against 720.
        /// </summary>
        public static T Place<T>(T element, GameObject2D.ScreenPoint point, float x = 0, float y = 0) where T : Component
        {
            GameObject2D g = element.GetComponent<GameObject2D>();
            g.Resize = true;
            g.Reposition = true;
            g.screenPoint = point;
            // Dividing by 12.8 and 7.2 turns layout pixels into hundredths of the screen: x = 200
            // gives 15.625 (200 of 1280), and y = -50 gives about -6.94 (-50 of 720).
            g.offsetPosition = new Vector2(x / 12.8f, y / 7.2f);
            // Only the reference size changes here; itemWidth and itemHeight keep the size given
            // to Ui.
            g.defaultWidth = 1280;
            g.defaultHeight = 720;
            return element;
        }

        /// <summary>
        /// Gives a fixed 300x50 box; the same string goes to the TextMesh, which Commands.Look
        /// reads, and to UIText.Text.
        /// </summary>
        public static UIText Text(string name, Transform parent, string text = "", float x = 0, float y = 0)
        {
            GameObject go = Obj(name, parent, x, y);
            GameObject2D g = go.AddComponent<GameObject2D>();
            g.itemWidth = 300;
            g.itemHeight = 50;
            g.defaultWidth = 300;
            g.defaultHeight = 50;
            g.Resize = false;
            g.Reposition = false;
            go.AddComponent<TextMesh>().text = text;
            UIText t = go.AddComponent<UIText>();
            t.Text = text;
            return t;
        }

        /// <summary>A button: collider, label, an optional icon as first child, and the child "txt".</summary>
        public static T Button<T>(string name, string label, Transform parent, string text = null, bool icon = false, float x = 0, float y = 0) where T : UIButton
        {
            // Gets the default 200x100 size from Ui; the BoxCollider2D is what lets Commands.Shown
            // treat the button as tappable.
            T b = Ui<T>(name, parent, x, y);
            b.gameObject.AddComponent<BoxCollider2D>();
            b.label = label;
            // Created before "txt", so the icon is the first child whenever it is present.
            if (icon) Obj("icon", b.transform).AddComponent<SpriteRenderer>();
            // Only a null text falls back to the label: "quick_race" becomes "QUICK RACE". Passing
            // "" keeps the caption empty.
            Text("txt", b.transform, text ?? label.ToUpper().Replace('_', ' '));
            return b;
        }

        /// <summary>
        /// Non-generic shortcut for a plain UIButton with the same arguments.
        /// </summary>
        public static UIButton Button(string name, string label, Transform parent, string text = null, bool icon = false, float x = 0, float y = 0)
        {
            return Button<UIButton>(name, label, parent, text, icon, x, y);
        }

        public static SpriteRenderer Sprite(string name, Transform parent, float x = 0, float y = 0)
        {
            return Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
        }

        /// <summary>
        /// Gives the renderer a single material named by the argument; Bike passes "body_mat" for
        /// the bike body.
        /// </summary>
        public static Renderer Mesh(string name, Transform parent, string material = "Default-Material")
        {
            Renderer r = Obj(name, parent).AddComponent<Renderer>();
            r.materials = new[] { new Material(material) };
            return r;
        }

        /// <summary>
        /// Returns the base UISkill even though a T is built, so a caller that needs the subtype
        /// has to cast, as Scenes does for UISkillUpgrade.
        /// </summary>
        public static UISkill Skill<T>(string name, Transform parent, UISkill.Skill skill, float y) where T : UISkill
        {
            T s = Ui<T>(name, parent, 0, y);
            s.skill = skill;
            s.txtLabel = Text("label", s.transform);
            s.txtValue = Text("value", s.transform);
            s.bar = Sprite("bar", s.transform);
            return s;
        }

        /// <summary>Sets a private serialized field, as the editor's inspector does.</summary>
        public static void Set(object target, string field, object value)
        {
            // Walks from the runtime type up through its base classes with DeclaredOnly, because
            // GetField does not return private fields declared on a base class. The most derived
            // declaration wins, and if no class declares the name, nothing is set and no error is
            // raised.
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return; }
            }
        }

        /// <summary>
        /// A bike: Car with the children it reads (bike/body with a body_mat material,
        /// Nitro/nitro_effect, light_effect, biker/biker-v3); a race bike also gets its controller,
        /// audio, wheels, mudguards, suspension, brake light and GUI.
        /// </summary>
        public static Car Bike(string name, Transform parent, bool race, float x = 0)
        {
            // Every child the Car reads is built before Car is added; a menu bike returns right
            // after that and gets no controller, audio or wheels.
            GameObject go = Obj(name, parent, x);
            Mesh("body", Obj("bike", go.transform).transform, "body_mat");
            Obj("nitro_effect", Obj("Nitro", go.transform).transform).AddComponent<ParticleSystem>();
            Obj("light_effect", go.transform).AddComponent<Light>();
            Mesh("biker-v3", Obj("biker", go.transform).transform);
            Car car = go.AddComponent<Car>();
            if (!race) return car;
            CarController controller = go.AddComponent<CarController>();
            CarAudio audio = go.AddComponent<CarAudio>();
            // Named clips with their lengths in seconds: a 1.5 s start sound and a 3 s engine
            // sound.
            audio.startSound = new AudioClip("engine_start", 1.5f);
            audio.engineSound = new AudioClip("engine", 3f);
            go.AddComponent<CarSelfRighting>();
            go.AddComponent<CarGUI>().car = controller;
            Mesh("brake_light", go.transform).gameObject.AddComponent<BrakeLight>().car = controller;
            // The front wheel gets no skid trail; only the rear wheel leaves one.
            Wheel(go.transform, "wheel_front", controller, 0.7f, null);
            // The trail is built at the scene root, its private timings are set, and it is turned
            // into a prefab before the rear wheel is given it; each race bike gets its own.
            GameObject trail = Obj("skid_trail");
            trail.AddComponent<Renderer>();
            SkidTrail skid = trail.AddComponent<SkidTrail>();
            Set(skid, "persistTime", 2f);
            Set(skid, "fadeDuration", 1f);
            UnityEngine.Host.MakePrefab(trail);
            Wheel(go.transform, "wheel_rear", controller, -0.7f, skid);
            return car;
        }

        static void Wheel(Transform bike, string name, CarController controller, float z, SkidTrail trail)
        {
            // The wheel sits 0.3 up at z = 0.7 (front) or -0.7 (rear); the mudguard is 0.2 above
            // it and the suspension 0.3 above it, and both point back to the wheel.
            GameObject go = Obj(name, bike, 0, 0.3f, z);
            Wheel wheel = go.AddComponent<Wheel>();
            wheel.car = controller;
            wheel.wheelModel = Mesh("model", go.transform).transform;
            wheel.skidTrailPrefab = trail;
            Obj("mudguard", go.transform, 0, 0.2f).AddComponent<Mudguard>().wheel = wheel;
            Obj("suspension", go.transform, 0, 0.3f).AddComponent<Suspension>().wheel = wheel;
        }
    }
}
