/*
 * Fires the current Fire2 weapon each frame Fire1 is held and activates the second child once its
 * amount reaches zero. SelectWeapon activates only the child at index and deactivates the rest.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerWeapons : MonoBehaviour {

    public Fire2 switchWeapon; 
  
 public void Start () {
  SelectWeapon(0);
 }
 
 
 
   public void Update () {
  if (Input.GetButton("Fire1"))
  switchWeapon.Fire();
  
    if (switchWeapon.amount == 0)
    SelectWeapon(1);
  
 }

 public void SelectWeapon(int index) {
  for (int i=0; i <transform.childCount; i++) {
   if (i == index)
    transform.GetChild(i).gameObject.SetActiveRecursively(true);
   else
    transform.GetChild(i).gameObject.SetActiveRecursively(false);
  }
 }
}
