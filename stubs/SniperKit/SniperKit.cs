// Stand-in for the sniper kit (GunHanddle, Gun, FPSController; not available here): it keeps the
// guns, ammunition, zoom, movement, aim and breath state that the HUD drives.
using UnityEngine;

public class Gun : MonoBehaviour
{
    public float[] ZoomFOVLists = { 40, 20, 10 };
    public int ClipSize = 5;
    public int Ammo = 5;
}

public class GunHanddle : MonoBehaviour
{
    public Gun[] Guns;
    public Gun CurrentGun;
    public bool Zoomed;
    public int ZoomIndex;

    public void SwitchGun(int index)
    {
        if (index < Guns.Length) CurrentGun = Guns[index];
    }

    public void Shoot()
    {
        if (CurrentGun.Ammo <= 0) return;
        CurrentGun.Ammo--;
        Debug.Log("Shot: " + CurrentGun.Ammo + " left");
    }

    public void Reload()
    {
        CurrentGun.Ammo = CurrentGun.ClipSize;
        Zoomed = false;
    }

    public void Zoom()
    {
        Zoomed = !Zoomed;
    }

    public void ZoomAdjust(int step)
    {
        ZoomIndex = Mathf.Clamp(ZoomIndex + step, 0, CurrentGun.ZoomFOVLists.Length - 1);
    }
}

public class FPSController : MonoBehaviour
{
    public Vector3 moveDirection;
    public Vector2 aimDirection;
    public float breath = 1;

    public void Move(Vector3 direction) { moveDirection = direction; }
    public void Aim(Vector2 direction) { aimDirection = direction; }
    public void Holdbreath(float value) { breath = value; }
}
