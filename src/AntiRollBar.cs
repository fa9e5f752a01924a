/*
 * Empty component with no fields or behaviour; attaching it changes nothing.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour
{
    
}
