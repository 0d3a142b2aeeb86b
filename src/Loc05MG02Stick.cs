/*
 * A stick that accepts rings onto the top of its stack and keeps sequence, the ring numbers read
 * from top to bottom.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Loc05MG02Stick : MonoBehaviour, IDropHandler
{
    public string sequence = "";

    #region IDropHandler implementation
    public void OnDrop(PointerEventData eventData)
    {
        // circleObj is null unless a top ring's drag has begun, so drops from any other ring do
        // nothing.
        if (eventData.pointerDrag != null && Loc05MG02Circle.circleObj != null)
        {
            if (this.transform.childCount > 0)
            {
                // A ring is placed only if the current top ring's number is larger: ring 2 onto
                // ring 4 is placed, ring 4 onto ring 2 is ignored, and an empty stick takes any
                // ring.
                if (this.transform.GetChild(0).GetComponent<Loc05MG02Circle>().number > Loc05MG02Circle.circleObj.GetComponent<Loc05MG02Circle>().number)
                {
                    Place();
                }
            }
            else
            {
                Place();
            }
        }
    }

    public void Place()
    {
        string nameOfDragedPart = Loc05MG02Circle.circleObj.name;
        Debug.Log("OnDrop: " + nameOfDragedPart);
        Loc05MG02Circle.circleObj.transform.SetParent(this.transform);
        // Sibling index 0 makes the new ring the top one, which both the ring's top-ring test and
        // CreateSequence read first.
        Loc05MG02Circle.circleObj.transform.SetSiblingIndex(0);
        CreateSequence();
    }

    public void PlaceWithGameObject(GameObject circle)
    {
        // The same size rule as OnDrop: a smaller or equal top ring rejects the gamepad's ring.
        if (this.transform.childCount > 0 && this.transform.GetChild(0).GetComponent<Loc05MG02Circle>().number <= circle.GetComponent<Loc05MG02Circle>().number)
            return;
        string nameOfDragedPart = circle.name;
        Debug.Log("OnDrop: " + nameOfDragedPart);
        circle.transform.SetParent(this.transform);
        circle.transform.SetSiblingIndex(0);
        CreateSequence();
    }
    #endregion

    private void CreateSequence()
    {
        sequence = "";
        for (int i = 0; i < this.transform.childCount; i++)
        {
            // Numbers are appended as text from child 0 downward, so rings 1, 3 and 5 from the top
            // give "135".
            sequence += this.transform.GetChild(i).GetComponent<Loc05MG02Circle>().number;
        }
        // Every stick calls Check after it changes, though Check only reads the third stick.
        Loc05MG02.Instance.Check();
    }
}
