/*
 * Drives a paged how-to-play screen: reset_language fills eight caption strings for the current
 * language and shows the label, each how_sN coroutine puts one screenshot texture and caption on
 * screen, and return_menu hides the label again. reset_language must run before any page so that
 * the captions are set. Each page renames the shared button object after a short delay, recording
 * through its name which page is current.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class how_to_play : MonoBehaviour
{
    public GameObject screenshot;

    public GameObject btn;

    public GUIText gui_text;

    public Texture s0;

    public Texture s1;

    public Texture s2;

    public Texture s3;

    public Texture s4;

    public Texture s5;

    public Texture s6;

    public Texture s7;

    /// <summary>
    /// Captions filled by reset_language; text_7 pairs with page s0 and text_8 with page s7, while
    /// the rest match their page number.
    /// </summary>
    private String text_1;

    private String text_2;

    private String text_3;

    private String text_4;

    private String text_5;

    private String text_6;

    private String text_7;

    private String text_8;

    virtual public void reset_language ()
    {
        gui_text.gameObject.guiText.enabled = true;
        // Only languages 0 and 1 are handled; for any other value the captions keep whatever they
        // held before, which is null on the first call.
        if (cell_main.language == 0) {
            text_1 = "T-192-single*6";
            text_2 = "GA-28-combined*3";
            text_3 = "KQN-1-single*5 combined*1";
            text_4 = "U-559-Inject abnormal cells*4";
            text_5 = "Y-265-single*6 twice";
            text_6 = "BX-76-combined*6";
            text_7 = "Cells combine";
            text_8 = "Cells recovery-Inject dying cells";
        } else if (cell_main.language == 1) {
            text_1 = "T-192-單細胞*6";
            text_2 = "GA-28-雙細胞*3";
            text_3 = "KQN-1-單細胞*5 雙細胞*1";
            text_4 = "U-559-注射異常細胞*4";
            text_5 = "Y-265-單細胞*6 兩次";
            text_6 = "BX-76-雙細胞*6";
            text_7 = "細胞合併";
            text_8 = "細胞復甦-注射垂死細胞";
        }
        // Only an empty label is filled here, so a caption already on screen stays in the previous
        // language until the next page coroutine replaces it.
        if (gui_text.guiText.text == String.Empty)
            gui_text.guiText.text = text_7;
    }

    virtual public IEnumerator how_s1 ()
    {
        Debug.Log("how");
        screenshot.gameObject.renderer.material.mainTexture = s1;
        gui_text.guiText.text = text_1;
        // The button is renamed only after this 0.1 second wait, so anything reading its name sees
        // the earlier page's name until then.
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts1";
    }

    virtual public IEnumerator how_s2 ()
    {
        screenshot.gameObject.renderer.material.mainTexture = s2;
        gui_text.guiText.text = text_2;
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts2";
    }

    virtual public IEnumerator how_s3 ()
    {
        screenshot.gameObject.renderer.material.mainTexture = s3;
        gui_text.guiText.text = text_3;
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts3";
    }

    virtual public IEnumerator how_s4 ()
    {
        screenshot.gameObject.renderer.material.mainTexture = s4;
        gui_text.guiText.text = text_4;
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts4";
    }

    virtual public IEnumerator how_s5 ()
    {
        screenshot.gameObject.renderer.material.mainTexture = s5;
        gui_text.guiText.text = text_5;
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts5";
    }

    virtual public IEnumerator how_s6 ()
    {
        screenshot.gameObject.renderer.material.mainTexture = s6;
        gui_text.guiText.text = text_6;
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts6";
    }

    virtual public IEnumerator how_s7 ()
    {
        screenshot.gameObject.renderer.material.mainTexture = s7;
        gui_text.guiText.text = text_8;
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts7";
    }

    virtual public IEnumerator how_s0 ()
    {
        screenshot.gameObject.renderer.material.mainTexture = s0;
        gui_text.guiText.text = text_7;
        yield return new WaitForSeconds(0.1f);
        btn.gameObject.name = "nexts0";
    }

    virtual public void return_menu ()
    {
        // Only the label is hidden; the screenshot and the button name keep the values from the
        // last page shown.
        gui_text.gameObject.guiText.enabled = false;
    }

    virtual public void Main ()
    {
    }
}
