/*
 * Moves a sprite under the pointer by dragging. OnPointerDown raycasts at the touch point, picks
 * an object and hands it to GameController and Trash. OnDragBegin records the start point, OnDrag
 * shifts the object by each pointer delta, and OnPointerUp ends the drag and clears the Trash
 * target. The icon field is shared state across these calls, and OnDrag does nothing without it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class DragDropController : MonoBehaviour
{
    public GameController GC_Controller;
    Vector2 prevDragPos;
    GameObject icon;
    Vector3 resPos;
    RaycastHit2D[] R_Hit;
    public Trash T_Trash;

    void OnDestroy()
    {
        GC_Controller = null;
        T_Trash = null;
    }

    public void OnPointerDown()
    {
        if (GC_Controller.GetSaveLoad())
        {
            return;
        }

        resPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        R_Hit = Physics2D.RaycastAll(resPos, Vector2.zero);

        if (R_Hit.Length > 0)
        {
            // Uses only the last hit from RaycastAll and looks the object up by its collider name,
            // so the first active object with that name is the one that gets dragged.
            icon = GameObject.Find(R_Hit[R_Hit.Length - 1].collider.name);
            if (null != icon)
            {
                T_Trash.SetObjectName(R_Hit[R_Hit.Length - 1].collider.name);
                GC_Controller.DragBegin(icon);
            }
        }
        else
        {
            return;
        }
    }

    public void OnPointerUp()
    {
        if (null != icon)
        {
            GC_Controller.DragEnd(icon);
        }

        icon = null;
        T_Trash.SetObjectName(string.Empty);
    }

    public void OnDragBegin()
    {
        prevDragPos = getScreenPosition();
    }

    public void OnDrag()
    {
        if (null == icon)
        {
            return;
        }

        Vector3 currPos = getScreenPosition();
        float deltaX = currPos.x - prevDragPos.x;
        float deltaY = currPos.y - prevDragPos.y;

        resPos = icon.transform.position;
        resPos.x += deltaX;
        resPos.y += deltaY;
        icon.transform.position = resPos;

        prevDragPos = currPos;
    }

    static Vector3 getScreenPosition()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
}
