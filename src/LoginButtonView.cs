/*
 * Empty component with no members or behaviour.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class LoginButtonView : MonoBehaviour
{

}
