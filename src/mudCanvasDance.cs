/*
 * Localizes the dance coding panel when the scene starts. It first sets the headings for the three
 * dance styles, loops, repeat and start. It then sets one label per move: 33 break dance, 10 hip
 * hop and 10 freestyle. Each label comes from language.getWord under a key numbered like its
 * field.
 */
using UnityEngine;
using UnityEngine.UI;

public class mudCanvasDance : MonoBehaviour
{
    public Text textBreakDance, textHipHop, textFreeStyle, textLoops, TextRepeat, textStart;

    /// <summary>
    /// Break dance move labels. Field textBDn takes the word for language._BDn, so adding a move
    /// needs a new field, a new key, an inspector assignment and a new line in Start.
    /// </summary>
    public Text textBD1, textBD2, textBD3, textBD4, textBD5, textBD6, textBD7, textBD8, textBD9, textBD10, textBD11, textBD12, textBD13, textBD14, textBD15, textBD16, textBD17, textBD18, textBD19, textBD20, textBD21, textBD22, textBD23, textBD24, textBD25, textBD26, textBD27, textBD28, textBD29, textBD30, textBD31, textBD32, textBD33;
    /// <summary>
    /// Hip hop move labels, paired by number with language._HH1 to _HH10 in the same way.
    /// </summary>
    public Text textHH1, textHH2, textHH3, textHH4, textHH5, textHH6, textHH7, textHH8, textHH9, textHH10;
    /// <summary>
    /// Freestyle move labels, paired by number with language._FS1 to _FS10.
    /// </summary>
    public Text textFS1, textFS2, textFS3, textFS4, textFS5, textFS6, textFS7, textFS8, textFS9, textFS10;
    void Start()
    {

        textBreakDance.text = language.getWord(language._breakDance);
        textHipHop.text = language.getWord(language._hipHop);
        textFreeStyle.text = language.getWord(language._freeStyle);
        // Loops uses the _mudloops key shared with the coding panel in mudCanvas, so both panels
        // show the same heading.
        textLoops.text = language.getWord(language._mudloops);
        textStart.text = language.getWord(language._start);
        TextRepeat.text = language.getWord(language._repeat);

        // Every field is assigned exactly once, in field order. An unassigned Text throws here and
        // leaves all later labels with their prefab text, so inspector links must be complete.
        textBD1.text = language.getWord(language._BD1);
        textBD2.text = language.getWord(language._BD2);
        textBD3.text = language.getWord(language._BD3);
        textBD4.text = language.getWord(language._BD4);
        textBD5.text = language.getWord(language._BD5);
        textBD6.text = language.getWord(language._BD6);
        textBD7.text = language.getWord(language._BD7);
        textBD8.text = language.getWord(language._BD8);
        textBD9.text = language.getWord(language._BD9);
        textBD10.text = language.getWord(language._BD10);
        textBD11.text = language.getWord(language._BD11);
        textBD12.text = language.getWord(language._BD12);
        textBD13.text = language.getWord(language._BD13);
        textBD14.text = language.getWord(language._BD14);
        textBD15.text = language.getWord(language._BD15);
        textBD16.text = language.getWord(language._BD16);
        textBD17.text = language.getWord(language._BD17);
        textBD18.text = language.getWord(language._BD18);
        textBD19.text = language.getWord(language._BD19);
        textBD20.text = language.getWord(language._BD20);
        textBD21.text = language.getWord(language._BD21);
        textBD22.text = language.getWord(language._BD22);
        textBD23.text = language.getWord(language._BD23);
        textBD24.text = language.getWord(language._BD24);
        textBD25.text = language.getWord(language._BD25);
        textBD26.text = language.getWord(language._BD26);
        textBD27.text = language.getWord(language._BD27);
        textBD28.text = language.getWord(language._BD28);
        textBD29.text = language.getWord(language._BD29);
        textBD30.text = language.getWord(language._BD30);
        textBD31.text = language.getWord(language._BD31);
        textBD32.text = language.getWord(language._BD32);
        textBD33.text = language.getWord(language._BD33);


        // The hip hop block follows the same one-to-one numbering as the break dance block above.
        textHH1.text = language.getWord(language._HH1);
        textHH2.text = language.getWord(language._HH2);
        textHH3.text = language.getWord(language._HH3);
        textHH4.text = language.getWord(language._HH4);
        textHH5.text = language.getWord(language._HH5);
        textHH6.text = language.getWord(language._HH6);
        textHH7.text = language.getWord(language._HH7);
        textHH8.text = language.getWord(language._HH8);
        textHH9.text = language.getWord(language._HH9);
        textHH10.text = language.getWord(language._HH10);


        // The freestyle block closes the list; its order matches the field declaration.
        textFS1.text = language.getWord(language._FS1);
        textFS2.text = language.getWord(language._FS2);
        textFS3.text = language.getWord(language._FS3);
        textFS4.text = language.getWord(language._FS4);
        textFS5.text = language.getWord(language._FS5);
        textFS6.text = language.getWord(language._FS6);
        textFS7.text = language.getWord(language._FS7);
        textFS8.text = language.getWord(language._FS8);
        textFS9.text = language.getWord(language._FS9);
        textFS10.text = language.getWord(language._FS10);


    }
}
