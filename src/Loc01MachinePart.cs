/*
 * Declares a parameterless public TakePart method, which Unity events such as a button click can
 * call.
 */
using UnityEngine;

public class Loc01MachinePart : MonoBehaviour
{
   public void TakePart()
   {
        
   }

    
}
