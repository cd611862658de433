/*
 * Gates a portal behind the EnemyAI kill count. Start hides the control, station and key text,
 * disables the portal script and makes both colliders solid. Once the count passes 18, Update
 * shows the control and makes its collider a trigger; touching this object then enables the
 * station and portal, plays a sound on the visitor and destroys controls. PortalkeyText shows the
 * findKey text for 4 seconds and then destroys it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PortalControls1 : MonoBehaviour {
    
    public GameObject controls;
    public Renderer controlAppears;
    public Collider controlCollider;
    public Collider Appears;
    public Renderer Station;
    public GUIText findKey;
    public insidePortal1 startPortal;
    public AudioClip controlSound;
 
     public void Start () {
         Appears.GetComponent<CapsuleCollider>().isTrigger = false;
         Station.GetComponent<Renderer>().enabled = false;
         controlCollider.GetComponent<BoxCollider>().isTrigger = false;
         controlAppears.GetComponent<Renderer>().enabled = false;
         findKey.GetComponent<GUIText>().enabled = false;
         startPortal.GetComponent<insidePortal1>().enabled = false;
     }
 
    public void Update () {
        if (EnemyAI.count > 18) {
         controlAppears.GetComponent<Renderer>().enabled = true;
         controlCollider.GetComponent<BoxCollider>().isTrigger = true;
         
     }
     // Started every frame; until findKey is gone, each started copy waits 4 seconds and destroys
     // it.
     StartCoroutine(PortalkeyText());
 }
 
 public void OnTriggerEnter (Collider other) {
         Appears.GetComponent<CapsuleCollider>().isTrigger = true;
         Station.GetComponent<Renderer>().enabled = true;
        startPortal.GetComponent<insidePortal1>().enabled = true;
        // The sound plays on the entering object's AudioSource.
        other.audio.PlayOneShot (controlSound);
        Destroy (controls);
     
 }
 
 public IEnumerator PortalkeyText () {
     if (EnemyAI.count > 18 && findKey) {
         findKey.GetComponent<GUIText>().enabled = true;
         yield return new WaitForSeconds(4);
         Destroy (findKey);
     }
 }
}
