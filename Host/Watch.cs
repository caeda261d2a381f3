using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Prints what the engine would draw of the object it is on: a line when it appears (+) and
    /// when it goes (-) and, for planes, hand markers and the menu's hand, every half second (=)
    /// where it is and how it looks. Of bullets and explosion pieces, many at a time, the first
    /// to appear and the last to go are printed.
    /// </summary>
    public class Watch : MonoBehaviour
    {
        static readonly Dictionary<string, int> live = new Dictionary<string, int>();

        void Start()
        {
            if (Count(1) == 1) Print("+");
        }

        void OnDestroy()
        {
            if (Count(-1) == 0) Print("-");
        }

        void Update()
        {
            if (Time.frameCount % 30 == 0 && (GetComponent<Airplane>() || GetComponent<TargetIndicator>() || GetComponent<PositionLerp>())) Print("=");
        }

        /// <summary>How many of this kind are there after the change; each other object counts alone.</summary>
        int Count(int change)
        {
            if (!name.StartsWith("Bullet") && !name.StartsWith("ExplosionPiece")) return change > 0 ? 1 : 0;
            live.TryGetValue(name, out int count);
            return live[name] = count + change;
        }

        void Print(string mark)
        {
            Console.WriteLine("[" + mark + " " + Time.time.ToString("0.00") + "] " + name + " at " + Text(transform.position) + Describe());
        }

        static string Text(Vector3 v)
        {
            return "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ", " + v.z.ToString("0.00") + ")";
        }

        static string Text(Image bar)
        {
            return bar.fillAmount.ToString("0.00");
        }

        string Describe()
        {
            if (GetComponent<TargetIndicator>())
                return ", size " + (transform.localScale.x / 0.05f).ToString("0.00") + ", tint " + GetComponent<Renderer>().material.GetColor("_TintColor").r.ToString("0.00")
                    + (transform.GetChild(0).gameObject.activeSelf ? ", outside marker" : "");
            Airplane plane = GetComponent<Airplane>();
            if (!plane) return "";
            Plane visual = GetComponentInChildren<Plane>();
            string text = ", speed " + GetComponent<Rigidbody>().velocity.magnitude.ToString("0.000")
                + ", climb " + (Math.Asin(Mathf.Clamp(transform.forward.y, -1f, 1f)) * 180 / Math.PI).ToString("0") + "°"
                + ", propeller " + (visual.propBlured.activeSelf ? "spinning " + visual.engineRPM.ToString("0") + " rpm" : "still");
            Transform boostFire = transform.Find("BoostFireLeft");
            if (boostFire && boostFire.GetComponent<ParticleSystem>().isEmitting) text += ", boost flames";
            if (transform.Find("DamageFire").GetComponent<ParticleSystem>().isEmitting) text += ", damage fire";
            if (plane.ai) return text;
            GameLogic logic = GameLogic.instance;
            if (logic.healthBar.transform.parent.gameObject.activeSelf) text += ", health bar " + Text(logic.healthBar);
            text += ", boost bar " + Text(logic.boostBar);
            Transform bars = logic.enemyHealthContainer;
            for (int i = 0; i < bars.childCount; i++) text += (i == 0 ? ", enemy bars " : " ") + Text(bars.GetChild(i).GetChild(0).GetComponent<Image>());
            return text;
        }
    }
}
