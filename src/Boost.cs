/*
 * Holds inspector links to GunScript and GunScript1; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
public class Boost : MonoBehaviour{
    public GunScript gunScript;
    public GunScript1 gunScript1;
    void Start(){
    }
    void Update()
    {
    }
}
