/*
 * Tracks the car's progress along z between the objects named p_start and p_end and moves a UI
 * marker to match. It calls gGame's Win when the car passes the end, or Lose when the car drops
 * below y 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class gCarDist : MonoBehaviour {

    private int frame;
    private float dist;
    private float imgX = 20;

    public RectTransform ci;
    private Transform start;
    private Transform end;

    public Transform car;
    private bool on;

    public void SetDist()
    {
        imgX = dist + 20;
        start = GameObject.Find("p_start").transform;
        end = GameObject.Find("p_end").transform;

        float startZ = start.position.z;
        float endZ = end.position.z;

        dist = endZ - startZ;
        on = true;
    }

    void Update()
    {
        // Nothing runs until SetDist has found the endpoints; the checks are made every 7th frame.
        if (on)
        {
            frame++;
            if (frame % 7 == 0)
            {
                float startZ = start.position.z;
                float carZ = car.position.z;

                // Progress maps to x from 20 to 780: with dist 500 and the car 250 past the start,
                // imgX is 0.5*760+20 = 400.
                imgX = (((carZ - startZ) / dist) * 760 + 20);


                ci.anchoredPosition3D = new Vector3(imgX, 0, 0);
                if (carZ - startZ > dist)
                {
                    GameObject.Find("Camera").GetComponent<gGame>().Win();
                }

                if (car.position.y < 0)
                {
                    GameObject.Find("Camera").GetComponent<gGame>().Lose();
                }
            }
        }
    }
}
