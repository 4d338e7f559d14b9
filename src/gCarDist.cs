using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves the progress marker along the track by the car's z position and decides win or loss.
/// </summary>
public class gCarDist : MonoBehaviour {

    private int tt;
    private float dist;
    private float imgX = 20;

    public RectTransform ci;
    private Transform start;
    private Transform end;

    public Transform car;
    private bool on;

    public void SetDist()
    {
        // dist is still zero the first time this runs, so imgX starts at 20.
        imgX = dist + 20;
        start = GameObject.Find("p_start").transform;
        end = GameObject.Find("p_end").transform;

        float v1 = start.position.z;
        float v2 = end.position.z;

        dist = v2 - v1;
        on = true;
    }

    void Update()
    {
        if (on)
        {
            tt++;
            // Runs only every 7th frame to cut down on work.
            if (tt % 7 == 0)
            {
                float v1 = start.position.z;
                float v2 = car.position.z;

                // Maps progress 0..1 onto 20..780 px, so halfway is 400.
                imgX = (((v2 - v1) / dist) * 760 + 20);


                ci.anchoredPosition3D = new Vector3(imgX, 0, 0);
                if (v2 - v1 > dist)
                {
                    GameObject.Find("Camera").GetComponent<gGame>().Win();
                }

                // A car falling below y 0 counts as a loss.
                if (car.position.y < 0)
                {
                    GameObject.Find("Camera").GetComponent<gGame>().Lose();
                }
            }
        }
    }
}
