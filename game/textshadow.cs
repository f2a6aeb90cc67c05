/*
 * Gives a TextMesh a black outline by cloning its object four times, each nudged up, down, right
 * or left, and copying the original's text to the clones every frame.
 */
using UnityEngine;

public class textshadow : MonoBehaviour
{

    public Material shadow_material;

    public static float off = 0.1f;

    GameObject[] shadow = new GameObject[4];

    public bool hasShadow = true;

    /// <summary>
    /// Read from off once, when the component is created: with off at 0.1 the top copy sits 0.1
    /// above, and changing off later moves nothing.
    /// </summary>
    private Vector3[] offsets = new Vector3[] {
        //top
        new Vector3(0, off, 0),
        //bottom
        new Vector3(0, -off, 0),
        //right
        new Vector3(off, 0, 0),
        //left
        new Vector3(-off, 0, 0)
    };

    public void noShadow()
    {
        hasShadow = false;
    }

    // Use this for initialization
    void Start()
    {

        if (hasShadow)
        {
            for (int i = 0; i < offsets.Length; i++)
            {
                shadow[i] = Instantiate(this.gameObject) as GameObject;
                shadow[i].transform.parent = this.transform.parent;

                // Runs before the clone's Start, so the clone makes no shadows of its own.
                shadow[i].GetComponent<textshadow>().noShadow();
                shadow[i].transform.position = this.transform.position + offsets[i];
                shadow[i].GetComponent<TextMesh>().offsetZ = 0.1f;

                shadow[i].renderer.material = shadow_material;
                shadow[i].renderer.material.color = Color.black;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (hasShadow)
        {
            for (int i = 0; i < offsets.Length; i++)
            {

                // Copies the text only when it differs, so edits to the original show on the
                // shadows the next frame.
                if (shadow[i].GetComponent<TextMesh>().text != this.GetComponent<TextMesh>().text)
                {
                    shadow[i].GetComponent<TextMesh>().text = this.GetComponent<TextMesh>().text;
                }

                shadow[i].renderer.material.color = Color.black;
            }
        }
    }
}
