/*
 * Marks a jigsaw slot; CheckPlace matches slots by name, and Check does nothing.
 */
using UnityEngine;

public class Loc03MG02Slot : MonoBehaviour
{
    public void Check()
    {
       
    }
}
