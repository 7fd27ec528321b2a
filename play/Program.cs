// The start: loads scene 0 and plays the engine's part for each typed command, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Screen point, in pixels, where every click presses and releases; the Button or Toggle is
    /// then driven directly in Click, so the target's own position plays no part.
    /// </summary>
    static readonly Vector3 tapPoint = new Vector3(600, 1200, 0);

    /// <summary>
    /// Reads standard input until it ends, one command a line; scene 0 is loaded first, so
    /// Scenes.Register has to run before LoadScene.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Everything from the first '#' on is a comment, so a line holding only a comment or
            // blanks leaves no words and is skipped.
            int hash = line.IndexOf('#');
            string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                Run(words);
            }
            catch (FormatException)
            {
                Console.WriteLine("unknown command: " + string.Join(" ", words));
            }
        }
    }

    static void Run(string[] words)
    {
        // The key joins the command word and the word count, so "wait 0.5" becomes "wait/2" and a
        // known command with the wrong number of words falls to default.
        switch (words[0] + "/" + words.Length)
        {
            case "wait/2":
                Frames(Seconds(words[1]));
                break;
            case "click/2":
                Click(words[1]);
                break;
            case "swipe/2":
                if (words[1] != "left" && words[1] != "right") goto default;
                // Two frames: a press at (360, 900), then a release 100 pixels to the left or
                // right, with no frame between them.
                Vector3 from = new Vector3(360, 900, 0);
                Pointer(from, true, false);
                Pointer(from + new Vector3(words[1] == "left" ? -100 : 100, 0, 0), false, true);
                break;
            case "throw/4":
                Throw(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), Seconds(words[3]));
                break;
            case "enter/3":
            case "hit/3":
                Contact(words[0] == "hit", words[1], words[2]);
                break;
            case "key/2":
                // Enum.TryParse here is case-sensitive, so the word must match the KeyCode name as
                // written; one frame then runs so the scripts can read the key.
                if (!Enum.TryParse(words[1], out KeyCode key)) goto default;
                Input.HoldKey(key);
                Engine.Frame();
                break;
            case "send/3":
            case "send/4":
                GameObject target = Find(words[1]);
                // The optional fourth word is sent as a string argument; with three words the
                // message gets null.
                if (target != null) target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                break;
            case "show/1":
                foreach (GameObject root in Engine.Roots()) Show(root, 0);
                break;
            case "show/2":
                GameObject shown = Find(words[1]);
                if (shown != null) Show(shown, 0);
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", words));
                break;
        }
    }

    /// <summary>
    /// Divides the seconds by Engine.FrameTime and rounds to a whole frame count; Math.Round rounds
    /// halves to even, so 2.5 frames becomes 2, and if FrameTime were 0.02, "1" would give 50.
    /// </summary>
    static int Seconds(string text)
    {
        return (int)Math.Round(float.Parse(text, CultureInfo.InvariantCulture) / Engine.FrameTime);
    }

    /// <summary>
    /// A zero or negative count runs no frame.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>
    /// Each call is exactly one frame of pointer input.
    /// </summary>
    static void Pointer(Vector3 position, bool down, bool up)
    {
        Input.SetPointer(position, down, up);
        Engine.Frame();
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("unknown object: " + name);
        return go;
    }

    /// <summary>A tap clear of the ball; in the release frame, the EventSystem's part: the
    /// object's Button fires, or its Toggle turns on.</summary>
    static void Click(string name)
    {
        GameObject go = Find(name);
        if (go == null) return;
        // The press takes a frame of its own; the release is only set, so the single frame run
        // below carries both the release and the Button or Toggle action.
        Pointer(tapPoint, true, false);
        Input.SetPointer(tapPoint, false, true);
        Button button = go.GetComponent<Button>();
        Toggle toggle = go.GetComponent<Toggle>();
        Engine.Frame(() =>
        {
            // A Button wins over a Toggle on the same object; a Toggle is only ever turned on
            // here, never off, and only while it is enabled and active in the hierarchy.
            if (button != null) button.Click();
            else if (toggle != null && toggle.enabled && go.activeInHierarchy) toggle.isOn = true;
        });
    }

    /// <summary>Presses on the ball where it is on screen, drags it by dx, dy pixels over the
    /// given frames and releases.</summary>
    static void Throw(float dx, float dy, int frames)
    {
        GameObject ball = GameObject.FindGameObjectWithTag("Ball");
        if (ball == null || Camera.main == null)
        {
            Console.WriteLine("unknown object: Ball");
            return;
        }
        // The ball's world position is turned into a screen point so the press lands on it.
        Vector3 start = Camera.main.WorldToScreenPoint(ball.transform.position);
        Pointer(start, true, false);
        // Each in-between frame moves the pointer i/frames of the way: dy 300 over 3 frames gives
        // a press at start, moves to +100 and +200, and a release at +300, so frames + 1 frames
        // run in all; with 1 or fewer only the press and release run.
        for (int i = 1; i < frames; i++) Pointer(start + new Vector3(dx, dy, 0) * ((float)i / frames), false, false);
        Pointer(start + new Vector3(dx, dy, 0), false, true);
    }

    /// <summary>The physics contact: each side is told of the other's collider; a body that hits
    /// a BottomWall rolls back home.</summary>
    static void Contact(bool hit, string nameA, string nameB)
    {
        GameObject a = Find(nameA);
        GameObject b = Find(nameB);
        if (a == null || b == null) return;
        Collider colA = a.GetComponent<Collider>();
        Collider colB = b.GetComponent<Collider>();
        if (colA == null || colB == null)
        {
            Console.WriteLine("no collider: " + (colA == null ? nameA : nameB));
            return;
        }
        // A hit sends OnCollisionEnter with a Collision around the other collider, an enter sends
        // OnTriggerEnter with the collider itself; a is told before b.
        if (hit)
        {
            a.SendMessage("OnCollisionEnter", new Collision(colB));
            b.SendMessage("OnCollisionEnter", new Collision(colA));
            Rigidbody bodyA = a.GetComponent<Rigidbody>();
            Rigidbody bodyB = b.GetComponent<Rigidbody>();
            // Resting comes after both messages, so the handlers run before the body is rested;
            // whichever side carries the BottomWall tag, the other side's body is the one rested.
            if (b.CompareTag("BottomWall") && bodyA != null) bodyA.Rest();
            if (a.CompareTag("BottomWall") && bodyB != null) bodyB.Rest();
        }
        else
        {
            a.SendMessage("OnTriggerEnter", colB);
            b.SendMessage("OnTriggerEnter", colA);
        }
    }

    static void Show(GameObject go, int depth)
    {
        // An inactive object is skipped together with all its children, even active ones.
        if (!go.activeSelf) return;
        var text = new StringBuilder(new string(' ', depth * 2) + go.name);
        Image image = go.GetComponent<Image>();
        SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
        Renderer renderer = go.GetComponent<Renderer>();
        // An Image is preferred over a SpriteRenderer for both sprite and color.
        Sprite sprite = image != null ? image.sprite : spriteRenderer != null ? spriteRenderer.sprite : null;
        Color? color = image != null ? image.color : spriteRenderer != null ? spriteRenderer.color : (Color?)null;
        if (sprite != null) text.Append(" sprite=" + sprite.name);
        // Attributes are printed only where they differ from their defaults, so a plain object
        // prints just its indented name; order can appear twice when both a Renderer and a Canvas
        // set one.
        if (image != null && image.fillAmount != 1) text.Append(" fill=" + Number(image.fillAmount));
        if (color.HasValue && color.Value.a != 1) text.Append(" alpha=" + Number(color.Value.a));
        if (renderer != null && renderer.material != null) text.Append(" material=" + renderer.material.name);
        if (renderer != null && renderer.sortingOrder != 0) text.Append(" order=" + renderer.sortingOrder);
        Canvas canvas = go.GetComponent<Canvas>();
        AudioSource audio = go.GetComponent<AudioSource>();
        Toggle toggle = go.GetComponent<Toggle>();
        Rigidbody body = go.GetComponent<Rigidbody>();
        if (canvas != null && canvas.sortingOrder != 0) text.Append(" order=" + canvas.sortingOrder);
        if (audio != null) text.Append(" volume=" + Number(audio.volume));
        if (toggle != null) text.Append(toggle.isOn ? " on" : " off");
        if (body != null && body.velocity != Vector3.zero) text.Append(" velocity=" + body.velocity);
        if (go.transform.localPosition != Vector3.zero) text.Append(" pos=" + go.transform.localPosition);
        if (go.transform.localScale != Vector3.one) text.Append(" scale=" + go.transform.localScale);
        if (go.transform.localEulerAngles != Vector3.zero) text.Append(" rot=" + go.transform.localEulerAngles);
        Console.WriteLine(text);
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
    }

    static string Number(float value)
    {
        // At most three decimals and no trailing zeros: 0.5 prints "0.5", 0.12345 prints "0.123",
        // 1 prints "1".
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
