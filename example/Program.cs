// The host's part of the engine: loads scene 0, then reads commands from standard input, one a
// line, and does what the engine would: runs frames and delivers clicks, triggers and animation
// events to the game's scripts. The commands are listed in the README.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static Program()
    {
        Engine.buildScene = Scenes.Build;
        Engine.openURL = url => Console.WriteLine("open " + url);
    }

    public static void Main()
    {
        Application.quitting += () => Environment.Exit(0);
        Run("load 0");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return;
        switch (w[0])
        {
            case "wait":
                for (int f = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) / 0.02); f > 0; f--)
                    Engine.Frame();
                return;
            case "load":
                Engine.Load(int.Parse(w[1]));
                Engine.Frame();
                return;
            case "pref":
                PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                return;
            case "prefs":
                foreach (var pref in PlayerPrefs.all)
                    Console.WriteLine(pref.Key + " = " + pref.Value);
                Console.WriteLine("AudioListener.volume = " + AudioListener.volume + ", Time.timeScale = " + Time.timeScale);
                Console.WriteLine("RenderSettings: skybox = " + RenderSettings.skybox?.name + ", " + RenderSettings.ambientMode + " " + RenderSettings.ambientIntensity);
                return;
        }
        string name = w[0] == "show" || w[0] == "set" || w[0] == "hit" ? w[1] : w[0];
        GameObject go = Engine.Find(name);
        if (go == null)
            Console.WriteLine("no object " + name);
        else if (w[0] == "show")
            Show(go.transform, "");
        else if (w[0] == "set")
            Set(go, w[2], w[3]);
        else if (!go.activeInHierarchy)
            Console.WriteLine(go.name + " is inactive and takes nothing");
        else
        {
            if (w[0] == "hit")
            {
                // A bullet's collider enters the object's trigger.
                GameObject bullet = new GameObject("Bullet");
                bullet.tag = "Bullet";
                bullet.SetActive(false);
                go.SendMessage("OnTriggerEnter", bullet.AddComponent<Collider>());
                UnityEngine.Object.Destroy(bullet);
            }
            else
                go.SendMessage(w[1], w.Length < 3 ? null : int.TryParse(w[2], out int n) ? n : (object)w[2]);
            Engine.Frame();
        }
    }

    // What the game's other scripts set: a field of one of the object's components.
    static void Set(GameObject go, string field, string value)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            if (f != null)
            {
                f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
        Console.WriteLine("no field " + field + " on " + go.name);
    }

    static void Show(Transform t, string indent)
    {
        string line = indent + t.gameObject.name + (t.gameObject.activeSelf ? " active " : " inactive ") + t.position;
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            if (c is Text text)
                line += " text \"" + text.text + "\"";
            else if (c is Image image && image.sprite)
                line += " sprite " + image.sprite.name;
            else if (c is AudioSource audio)
                line += " sound " + audio.lastPlayed + (audio.mute ? " (muted)" : "");
            else if (c is Animator animator)
                line += " animator " + animator.lastPlayed;
            else if (c is Animation animation)
                line += " animation " + animation.lastPlayed;
            else if (c is Renderer renderer)
                line += " material " + renderer.material.name;
            else if (c is vp_DamageHandler handler)
                line += " health " + handler.CurrentHealth;
            else if (c is vp_Inventory inventory)
                foreach (var bank in inventory.UnitBanks)
                    line += " " + bank.Key.name + " " + bank.Value;
        }
        Console.WriteLine(line);
        foreach (Transform child in t)
            Show(child, indent + "  ");
    }
}
