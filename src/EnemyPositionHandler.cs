/*
 * Spawns a set of pedestrian prefabs at the current spawn points and gives each one a waypoint
 * area, destroying the previous batch first. Callers set LatestPoints and currentWayPoint before
 * calling instanciatePeds.
 */
using System.Collections;
using System.Collections.Generic;
using Invector.vCharacterController.AI;
using UnityEngine;

public class EnemyPositionHandler : MonoBehaviour
{
    public Transform[] LatestPoints;
    public GameObject[] Peds;
    public int currentWayPoint;
    public GameObject[] wayPoints;
    public List<GameObject> LastPeds;
    // Use this for initialization
    void Start()
    {
    }
    public void instanciatePeds()
    {
        if (LastPeds.Count > 0)
        {
            foreach (GameObject O in LastPeds)
            {
                Destroy(O.gameObject);
            }
        }
        StartCoroutine(InsPeds());
    }

    IEnumerator InsPeds()
    {
        int i = 0;
        // Peds[i] spawns at LatestPoints[i], so LatestPoints needs at least as many entries as
        // Peds. One spawns every 0.5 seconds, so three prefabs take 1.5 seconds.
        LastPeds = new List<GameObject>();

        foreach (GameObject G in Peds)
        {
            yield return new WaitForSeconds(0.5f);
            GameObject tempPed = Instantiate(G, LatestPoints[i].transform.position, Quaternion.identity);
            // currentWayPoint is read at each spawn, so a change made mid-batch affects the
            // remaining spawns.
            tempPed.gameObject.GetComponent<v_AIController>().pathArea = wayPoints[currentWayPoint].GetComponent<vWaypointArea>();
            i++;
            LastPeds.Add(tempPed);
        }
    }
    IEnumerator destroyOldPeds()
    {
        foreach (GameObject G in LastPeds)
        {
            yield return new WaitForSeconds(0.5f);
            Destroy(G.gameObject);
        }
        LastPeds.TrimExcess();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
