/*
 * Plays the clip named cell_move or cell_move_fast on the object's legacy Animation component when
 * called.
 */
using System;
using UnityEngine;

[Serializable]
public class cell_animation : MonoBehaviour
{
   virtual public void cell_move ()
    {
        animation.Play("cell_move");
    }

    virtual public void cell_move_fast ()
    {
        animation.Play("cell_move_fast");
    }

    virtual public void Main ()
    {
    }
}
