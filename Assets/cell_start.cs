/*
 * Gives each cell a random one of six textures when it starts, keeping the chosen index in
 * cell_type for other code to read.
 */
using System;
using UnityEngine;

[Serializable]
public class cell_start : MonoBehaviour
{
    public GameObject cell_color;

    public Texture cell_a;

    public Texture cell_b;

    public Texture cell_c;

    public Texture cell_d;

    public Texture cell_e;

    public Texture cell_f;

    /// <summary>
    /// Index from 0 to 5 of the texture that Start applies, cell_a through cell_f.
    /// </summary>
    public int cell_type;

    public int randomNum;

    virtual public void Start ()
    {
        // Range with integer arguments excludes the upper bound, so the result is 0 to 5, one per
        // texture; for example, 3 selects cell_d.
        randomNum = UnityEngine.Random.Range(0, 6);
        cell_type = randomNum;
        if (cell_type == 0)
            cell_color.gameObject.renderer.material.mainTexture = cell_a;
        if (cell_type == 1)
            cell_color.gameObject.renderer.material.mainTexture = cell_b;
        if (cell_type == 2)
            cell_color.gameObject.renderer.material.mainTexture = cell_c;
        if (cell_type == 3)
            cell_color.gameObject.renderer.material.mainTexture = cell_d;
        if (cell_type == 4)
            cell_color.gameObject.renderer.material.mainTexture = cell_e;
        if (cell_type == 5)
            cell_color.gameObject.renderer.material.mainTexture = cell_f;
    }

    virtual public void Main ()
    {
    }
}
