/*
 * A component with empty Start and Update bodies; it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;


public class avatarTalk : MonoBehaviour
{


    void Start()
    {
    }


    void Update()
    {
    }
}
