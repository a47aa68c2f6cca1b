/*
 * With flag off, picks one random colour from colors at start. With flag on, copies the
 * grandparent renderer's colour every frame when that renderer exists.
 */
using UnityEngine;

public class QRandomColor : MonoBehaviour {

    public Color[] colors;
    public bool flag;
	// Use this for initialization
	void Start () {
        if(flag == false)
        {
            // Random.Range with ints excludes the upper bound, so every index is valid.
            GetComponent<Renderer>().material.color = colors[Random.Range(0, colors.Length)];
        }
        
    }

    // Update is called once per frame
    void Update () {
        if (flag == true)
        {
            if (transform.parent.parent.GetComponent<Renderer>())
            {
                GetComponent<Renderer>().material.color = transform.parent.parent.GetComponent<Renderer>().material.color;
            }
        }
    }
}
