using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Q2Props : MonoBehaviour {
    public GameObject[] props;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void enableMovingWoodsRounds(int N)
    {
        StartCoroutine(EMWR(N));
    }
    /// <summary>
    /// After 0.7 seconds hides prop N-1 and shows prop N; N must be from 1 to props.Length-1.
    /// </summary>
    IEnumerator EMWR(int N)
    {
        yield return new WaitForSeconds(0.7f);
        props[N - 1].SetActive(false);
        props[N].SetActive(true);
    }
}
