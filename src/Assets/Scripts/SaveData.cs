/*
 * Serializable record of one saved outfit. It holds a name plus X and Y integer positions for each
 * single-item slot and a background index. For the multi-item categories it holds a count and
 * parallel name, X and Y arrays, which stay null until InitItems allocates them.
 */
using UnityEngine;

[System.Serializable]
public class SaveData
{
    //////////////////////////////////////////////////////////////////////////////// 단수
    public string sHairBack;
    public string sFaceAdorment;
    public string sFace;
    public string sShirt;
    public string sPants;
    public string sOnepiece;
    public string sPose;
    public string sHairFront;
    public string sSocks;
    public string sShoes;
    public string sAccGlass;
    public string sAccHairband;
    public string sAccNecklace;
    public string sAccEarring;
    public string sAccBag;
    public int iBackgroundIndex;

    /// <summary>
    /// X and Y positions pair with the string slot of the same name, so iShirtX and iShirtY belong
    /// to sShirt.
    /// </summary>
    public int iHairBackX;
    public int iFaceAdormentX;
    public int iFaceX;
    public int iShirtX;
    public int iPantsX;
    public int iOnepieceX;
    public int iPoseX;
    public int iHairFrontX;
    public int iSocksX;
    public int iShoesX;
    public int iAccGlassX;
    public int iAccHairbandX;
    public int iAccNecklaceX;
    public int iAccEarringX;
    public int iAccBagX;

    public int iHairBackY;
    public int iFaceAdormentY;
    public int iFaceY;
    public int iShirtY;
    public int iPantsY;
    public int iOnepieceY;
    public int iPoseY;
    public int iHairFrontY;
    public int iSocksY;
    public int iShoesY;
    public int iAccGlassY;
    public int iAccHairbandY;
    public int iAccNecklaceY;
    public int iAccEarringY;
    public int iAccBagY;

    //////////////////////////////////////////////////////////////////////////////// 다중
    public int iCountEtc;
    public int iCountSpeechBubble;
    public int iCountFont;
    public int iCountPet;
    public string[] sEtc = null;
    public string[] sSpeechBubble = null;
    public string[] sFont = null;

    public int[] iEtcX = null;
    public int[] iSpeechBubbleX = null;
    public int[] iFontX = null;

    public int[] iEtcY = null;
    public int[] iSpeechBubbleY = null;
    public int[] iFontY = null;

    /// <summary>
    /// Allocates all nine arrays with the same length iParam, replacing any earlier arrays. A size
    /// of zero gives empty arrays, and a negative size throws.
    /// </summary>
    public void InitItems(int iParam)
    {
        sEtc = new string[iParam];
        iEtcX = new int[iParam];
        iEtcY = new int[iParam];

        sSpeechBubble = new string[iParam];
        iSpeechBubbleX = new int[iParam];
        iSpeechBubbleY = new int[iParam];

        sFont = new string[iParam];
        iFontX = new int[iParam];
        iFontY = new int[iParam];
    }
}
