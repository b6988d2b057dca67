// The player's touches, as typed commands: click PATH, type PATH TEXT, touch X Y [SECONDS],
// wait SECONDS, show [PATH], sprite PATH and quit. A path is the names of the objects from a root, split by '/'.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Runs one typed command line at a time against the engine's scene, steps engine frames
    /// between actions and reports each result as text through the output callback.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// Seconds the engine advances per step. Wait uses it for each frame, and Touch uses it as
        /// the hold time when no seconds are given.
        /// </summary>
        public const float FrameTime = 0.02f;
        private readonly Action<string> output;

        public Commands(Action<string> output)
        {
            this.output = output;
        }

        /// <summary>
        /// Set only by the "quit" command. The caller reads it to decide when to stop feeding
        /// lines.
        /// </summary>
        public bool Quit { get; private set; }

        /// <summary>
        /// The object at the path, without making any; null when there is none. A name may itself
        /// hold '/', so each step takes the longest child name that the path goes on with. Of
        /// children with the same name, the first active one is taken; NAME#N takes the Nth, from 0.
        /// </summary>
        public static GameObject Find(string path)
        {
            // Stays null when the path is empty or only slashes, so such a path returns null.
            GameObject current = null;
            string rest = path.TrimStart('/');
            var level = Engine.RootObjects.Select(g => g.transform).ToList();
            while (rest.Length > 0)
            {
                Transform next = null;
                int taken = 0;
                // Names are tried longest first, so a child literally named "a/b" wins over "a"
                // for the path "a/b/c". Siblings sharing a name fall into one group.
                foreach (var group in level.GroupBy(t => t.name).OrderByDescending(g => g.Key.Length))
                {
                    string name = group.Key;
                    var same = group.ToList();
                    // Matches NAME#N only when N is followed by '/' or the end of the path.
                    var hash = System.Text.RegularExpressions.Regex.Match(rest, "^" + System.Text.RegularExpressions.Regex.Escape(name) + "#(\\d+)(/|$)");
                    if (hash.Success)
                    {
                        int n = int.Parse(hash.Groups[1].Value);
                        // For "Row#2/Text", taken = 3 + 1 + 1 = 5 and rest becomes "Text". An N
                        // beyond the group's count falls through to the plain-name test, which
                        // then fails for "Row#9".
                        if (n < same.Count) { next = same[n]; taken = name.Length + 1 + hash.Groups[1].Length; break; }
                    }
                    if (rest == name || rest.StartsWith(name + "/"))
                    {
                        // When no child of that name is active, the last one is taken.
                        next = same.FirstOrDefault(t => t.gameObject.activeInHierarchy) ?? same.Last();
                        taken = name.Length;
                        break;
                    }
                }
                if (next == null) return null;
                current = next.gameObject;
                // Skips the '/' that follows the consumed name.
                rest = rest.Length == taken ? "" : rest.Substring(taken + 1);
                level = next.Cast<Transform>().ToList();
            }
            return current;
        }

        /// <summary>Steps frames for the given seconds, in real time, so that replies can arrive.</summary>
        public static void Wait(float seconds)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // The end time is counted in engine time, not real time.
            float end = Engine.time + seconds;
            while (Engine.time < end)
            {
                Engine.Step(FrameTime);
                // Engine milliseconds gone since the start, minus real milliseconds gone. After a
                // first 0.02 step that took 2 ms of real time, ahead is 18, so the thread sleeps
                // 18 ms and the engine never runs ahead of the clock. A zero or negative seconds
                // value steps no frame.
                int ahead = (int)((Engine.time - (end - seconds)) * 1000 - watch.ElapsedMilliseconds);
                if (ahead > 0) System.Threading.Thread.Sleep(ahead);
            }
        }

        public void Run(string line)
        {
            line = line.Trim();
            // Blank lines and lines starting with '#' are skipped silently.
            if (line.Length == 0 || line.StartsWith("#")) return;
            // At most three parts; only words[0] and, for wait, words[1] are read. Paths come from
            // Rest so they keep their spaces.
            string[] words = line.Split(new[] { ' ' }, 3);
            switch (words[0])
            {
                case "click":
                    Click(Rest(line));
                    // The 0.2 second wait lets replies to the click arrive before the next
                    // command.
                    Wait(0.2f);
                    break;
                case "type":
                    TypeLine(Rest(line));
                    Wait(0.2f);
                    break;
                case "touch":
                    Touch(words.Length > 1 ? Rest(line) : "");
                    break;
                case "wait":
                    // Defaults to one second. The number is read with '.' as the decimal point;
                    // bad text throws.
                    Wait(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f);
                    break;
                case "show":
                    Show(words.Length > 1 ? Rest(line) : null);
                    break;
                case "sprite":
                    // Find is called twice, once for the null test and once for the component.
                    Image image = Find(Rest(line)) == null ? null : Find(Rest(line)).GetComponent<Image>();
                    output(image == null ? "no image " + Rest(line) : image.sprite == null ? "no sprite" : image.sprite.name);
                    break;
                case "quit":
                    Quit = true;
                    break;
                default:
                    output("unknown command: " + words[0]);
                    break;
            }
        }

        /// <summary>What follows the command word: a path, which may hold spaces.</summary>
        private static string Rest(string line)
        {
            int space = line.IndexOf(' ');
            // A line with no space gives an empty rest.
            return space < 0 ? "" : line.Substring(space + 1).Trim();
        }

        /// <summary>A path, which may hold spaces, then the text: the path is the fewest words that name an input field.</summary>
        private void TypeLine(string rest)
        {
            string[] words = rest.Split(' ');
            // Grows the path one word at a time. For "Panel/User Name bob" it tries "Panel/User",
            // then "Panel/User Name", which names an input field, so n is 2 and the text is "bob".
            int n = 1;
            while (n < words.Length && !IsInput(string.Join(" ", words.Take(n)))) n++;
            // When no prefix names an input field, the first word is taken as the path. The whole
            // rest is never tried as a path, so text keeps at least one word.
            if (n == words.Length) n = 1;
            Type(string.Join(" ", words.Take(n)), string.Join(" ", words.Skip(n)));
        }

        private static bool IsInput(string path)
        {
            GameObject target = Find(path);
            return target != null && target.GetComponents<InputField>().Length > 0;
        }

        public void Click(string path)
        {
            GameObject target = Find(path);
            if (target == null) { output("no object " + path); return; }
            if (!target.activeInHierarchy) { output(path + " is not active"); return; }
            // The target is set as the pressed object so handlers see it as the pressed one.
            var data = new PointerEventData(EventSystem.current) { pointerPress = target };
            var handlers = target.GetComponents<IEventSystemHandler>();
            // Only handlers on the target itself are called, not those of its parents.
            if (handlers.Length == 0) { output(path + " takes no click"); return; }
            // Handlers are called in the order of a real press: down, then up, then click.
            foreach (var h in handlers.OfType<IPointerDownHandler>()) h.OnPointerDown(data);
            foreach (var h in handlers.OfType<IPointerUpHandler>()) h.OnPointerUp(data);
            foreach (var h in handlers.OfType<IPointerClickHandler>()) h.OnPointerClick(data);
            output("clicked " + path);
        }

        /// <summary>
        /// A touch on the play area at screen point X Y (pixels from the bottom left), held for the
        /// seconds given (one frame when none), then let go.
        /// </summary>
        public void Touch(string args)
        {
            // X and Y are required; the seconds are optional.
            string[] a = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length < 2) { output("touch X Y [SECONDS]"); return; }
            Input.mousePosition = new Vector3(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture), 0f);
            // The first button stays pressed while Wait steps frames, then is released.
            Input.MouseButtons[0] = true;
            Wait(a.Length > 2 ? float.Parse(a[2], CultureInfo.InvariantCulture) : FrameTime);
            Input.MouseButtons[0] = false;
            output("touched " + a[0] + " " + a[1]);
            Wait(0.2f);
        }

        public void Type(string path, string text)
        {
            GameObject target = Find(path);
            InputField input = target == null ? null : target.GetComponent<InputField>();
            if (input == null || !target.activeInHierarchy) { output("no active input " + path); return; }
            // The text is set between activation and deactivation of the field.
            input.ActivateInputField();
            input.text = text;
            input.DeactivateInputField();
            output("typed into " + path);
        }

        public void Show(string path)
        {
            var sb = new StringBuilder();
            // With no path, every active root is described.
            if (path == null)
            {
                foreach (GameObject root in Engine.RootObjects) Describe(root, 0, sb);
            }
            else
            {
                GameObject target = Find(path);
                if (target == null) { output("no object " + path); return; }
                Describe(target, 0, sb);
            }
            // Drops the final newline.
            output(sb.ToString().TrimEnd());
        }

        private static void Describe(GameObject g, int depth, StringBuilder sb)
        {
            // An inactive object is skipped together with its whole subtree.
            if (!g.activeSelf) return;
            // Indents two spaces per level.
            sb.Append(' ', depth * 2).Append(g.name);
            foreach (Component c in g.GetComponents<Component>())
            {
                // Each component adds at most one tag, and a Text with empty text adds nothing. A
                // fill is shown only below 1, with two decimals: 0.5 gives " [fill 0.50]".
                if (c is Text t && t.text.Length > 0) sb.Append(" \"").Append(t.text).Append('"');
                else if (c is InputField i) sb.Append(" [input \"").Append(i.text).Append("\"]");
                else if (c is Toggle tg) sb.Append(tg.isOn ? " [on]" : " [off]");
                else if (c is Button b) sb.Append(b.interactable ? " [button]" : " [button, disabled]");
                else if (c is Image im && im.fillAmount < 1f) sb.Append(" [fill ").Append(im.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)).Append(']');
            }
            sb.Append('\n');
            foreach (Transform child in g.transform) Describe(child.gameObject, depth + 1, sb);
        }
    }
}
