// The start: the host's part of Unity. It registers the scenes in build order, loads MainMenu1 and
// reads one command a line from standard input until the input ends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        // Registering must come first: Load(0) picks the first registered scene by its place in
        // the list, which is MainMenu1.
        Scenes.Register();
        Engine.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        // A quoted word keeps its spaces and loses its quotes. For example, send "Main Camera"
        // GetVideoCallback true gives four words: send, Main Camera, GetVideoCallback and true. A
        // pair of quotes with nothing between them gives an empty word.
        var w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        // A blank or all-space line does nothing and prints nothing.
        if (w.Count == 0) return;
        // A missing word (a list index out of range) or a bad number lands in the first catch.
        // ArgumentOutOfRangeException is itself an ArgumentException, so the filtered catch must
        // stay above the general one. The general catch prints the reason, such as an unknown key
        // name from Enum.Parse or an object that does not exist.
        try
        {
            if (!Command(w)) Engine.Print("unknown command: " + line);
        }
        catch (Exception e) when (e is ArgumentOutOfRangeException || e is FormatException) { Engine.Print("wrong command: " + line); }
        catch (ArgumentException e) { Engine.Print(e.Message); }
    }

    static bool Command(List<string> w)
    {
        switch (w[0])
        {
            // Without a count, one frame runs. Each frame adds Engine.frameTime times
            // Time.timeScale, so at scale 1, step 50 runs fifty frames of 0.02 s, one second in
            // all.
            case "step": Engine.Step(w.Count > 1 ? int.Parse(w[1]) : 1); return true;
            // Engine.Load builds the scene at once, not at the end of a frame as
            // SceneManager.LoadScene does here.
            case "load": Engine.Load(w[1]); return true;
            // The key is seen by Input.GetKeyDown only during the next frame that is stepped,
            // because Frame moves pressed into down and clears down after LateUpdate.
            case "key": Engine.Press(Enum.Parse<KeyCode>(w[1])); return true;
            // What a scene button's On Click entry does, and the Android side's UnitySendMessage.
            case "send":
                // Purchases and CD keys are answered by the Android stand-in alone, which refuses them.
                if (w[2] == "GetPayCallback" || w[2] == "GetBudanCallback" || w[2] == "GetEx_ID")
                    throw new ArgumentException(w[2] + " is the store's answer: only the Android side sends it");
                // Without a fourth word, the method is sent null as its argument.
                Find(w[1]).SendMessage(w[2], w.Count > 3 ? w[3] : null);
                return true;
            case "click":
                var button = Find(w[1]).GetComponent<Button>() ?? throw new ArgumentException(w[1] + " is not a button");
                // A hidden or non-interactable button is reported rather than raised as an error,
                // and its listeners do not run.
                if (!button.gameObject.activeInHierarchy || !button.interactable) Engine.Print(w[1] + " can't be clicked");
                else button.onClick.Invoke();
                return true;
            // Each pointer handler on the object is called with empty event data. A hold button
            // such as LeftButton stays down until an up command.
            case "down": foreach (var h in Find(w[1]).GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData()); return true;
            case "up": foreach (var h in Find(w[1]).GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData()); return true;
            // hit, stay and leave pass a Collision, while enter passes the other object's
            // Collider; Send makes that choice.
            case "hit": Touch(w, "OnCollisionEnter"); return true;
            case "stay": Touch(w, "OnCollisionStay"); return true;
            case "leave": Touch(w, "OnCollisionExit"); return true;
            case "enter": Touch(w, "OnTriggerEnter"); return true;
            case "answer":
                // Only the rows of AndroidJavaObject.answers can change, because purchases and CD
                // keys are answered inside AndroidJavaObject.Call. Slot 0 holds the callback name
                // and slot 1 the answer. So answer get_UI_Type 2 makes the next get_UI_Type call
                // send GetUIType with 2.
                if (!AndroidJavaObject.answers.ContainsKey(w[1])) throw new ArgumentException("the host's answer to " + w[1] + " can't be changed");
                AndroidJavaObject.answers[w[1]][1] = w[2];
                return true;
            // Stands for the other games' own code, which is not here.
            case "set": Find(w[1]).SetActive(w[2] == "on"); return true;
            case "show": Show(); return true;
        }
        return false;
    }

    static GameObject Find(string name) => Engine.Lookup(name) ?? throw new ArgumentException("no object " + name);

    // A and B meet: the message on both, each given the other, with one contact point between them.
    static void Touch(List<string> w, string message)
    {
        // With A at (0, 1, 0) and B at the origin, the contact point is (0, 0.5, 0). A gets the
        // normal (0, 1, 0), which points from B to A, and B gets the reversed normal.
        GameObject a = Find(w[1]), b = Find(w[2]);
        Vector3 pa = a.transform.position, pb = b.transform.position;
        var contact = new ContactPoint { point = (pa + pb) * 0.5f, normal = (pa - pb).normalized };
        Send(a, b, message, contact);
        contact.normal = -contact.normal;
        Send(b, a, message, contact);
    }

    static void Send(GameObject to, GameObject other, string message, ContactPoint contact)
    {
        // The other object must have a Collider even when the receiver is inactive, so a missing
        // collider is reported either way. An inactive receiver gets nothing, and a receiver
        // without the method is no error.
        var collider = other.GetComponent<Collider>() ?? throw new ArgumentException(other.name + " has no collider");
        if (to.activeInHierarchy)
            to.SendMessage(message, message == "OnTriggerEnter" ? collider : new Collision(collider, contact), SendMessageOptions.DontRequireReceiver);
    }

    static void Show()
    {
        var scene = SceneManager.GetActiveScene();
        Engine.Print("scene " + scene.name + " (" + scene.buildIndex + ")");
        foreach (var o in Engine.Roots) Describe(o, 1);
        foreach (var p in Engine.Saved) Engine.Print("saved " + p.Key + " = " + p.Value);
    }

    static void Describe(GameObject o, int depth)
    {
        // Each level of depth adds two spaces of indent; roots are described at depth 1, so they
        // start two spaces in.
        var s = new List<string> { new string(' ', depth * 2) + o.name };
        if (!o.activeSelf) s.Add("[inactive]");
        // Only a root is marked [kept]: Engine.Kept reads the flag of the root, so its children
        // are kept along with it without a mark of their own.
        if (o.transform.parent == null && Engine.Kept(o)) s.Add("[kept]");
        if (o.tag != "Untagged") s.Add("tag " + o.tag);
        if (o.GetComponent<Text>() is Text text) s.Add("text \"" + text.text + "\"");
        if (o.GetComponent<Image>() is Image image) s.Add("sprite " + (image.sprite ? image.sprite.name : "none"));
        if (o.GetComponent<Button>() is Button button) s.Add(button.interactable ? "clickable" : "not clickable");
        if (o.GetComponent<Renderer>() is Renderer renderer) s.Add("colour " + renderer.material.color);
        if (o.GetComponent<ParticleSystem>() is ParticleSystem particles) s.Add("particles " + particles.startColor);
        if (o.GetComponent<Camera>() is Camera camera) s.Add("fov " + Math.Round(camera.fieldOfView, 2));
        if (o.GetComponent<AudioSource>() is AudioSource audio) s.Add("volume " + audio.volume);
        if (o.GetComponent<Animator>() is Animator animator) s.Add(animator.enabled ? "animating" : "still");
        // Offsets shorter than 0.005 are left out.
        if (o.transform.localPosition.magnitude > 0.005f) s.Add("at " + o.transform.localPosition);
        // A w of 1 or -1 means no rotation, since q and -q turn alike. An absolute w of at least
        // 0.99999 means an angle under about 0.51 degrees (2 times acos(0.99999) is about 0.0089
        // rad), and such a turn is left out.
        if (Math.Abs(o.transform.localRotation.w) < 0.99999f) s.Add("turned " + o.transform.localRotation.eulerAngles);
        Engine.Print(string.Join("  ", s));
        foreach (var child in Engine.Children(o)) Describe(child, depth + 1);
    }
}
