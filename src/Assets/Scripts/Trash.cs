/*
 * Drop zone for deleting dragged items. It reacts only to trigger contacts from the collider whose
 * name DragDropController last set. On entry it pauses its DOTween animation, changes its image
 * color and calls DeleteIcon(true); on exit it changes the color again and calls
 * DeleteIcon(false).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Trash : MonoBehaviour
{
    public GameController GC_Controller;
    Color C_Area;
    string sObjectName = string.Empty;

    void OnDestroy()
    {
        GC_Controller = null;
    }

    public void SetObjectName(string sParam)
    {
        sObjectName = sParam;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (sObjectName == other.name)
        {
            GetComponent<DOTweenAnimation>().DOPause();
            ColorUtility.TryParseHtmlString("#DC3232C8", out C_Area);
            GetComponent<Image>().color = C_Area;
            GC_Controller.DeleteIcon(true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (sObjectName == other.name)
        {
            ColorUtility.TryParseHtmlString("#781919C8", out C_Area);
            GetComponent<Image>().color = C_Area;
            GC_Controller.DeleteIcon(false);
        }
    }
}
