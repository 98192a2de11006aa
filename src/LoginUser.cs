/*
 * Holds the user id of one user list row for ForceLoginController.
 */
using UnityEngine;

public class LoginUser : MonoBehaviour
{
   public int UserId { get; set; }
}
