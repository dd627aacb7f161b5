using UnityEngine;

public class CurrentWeapon : MonoBehaviour
{
    public WeaponStats currentWeapon;  // set in inspector for current weapon
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {

        spriteRenderer = GetComponent<SpriteRenderer>();
        updateWeapon();

    }

    void Update()
    {
        // Refreshed every frame so a weapon swapped at runtime shows at once.
        updateWeapon();
    }

    private void updateWeapon()
    {

        // A missing image logs every frame and leaves the previous sprite in place.
        if (currentWeapon.image == null)
        {
            Debug.Log("A weapon image was not set properly! (it's NULL)");
        }
        else
        {
            spriteRenderer.sprite = currentWeapon.image;
        }
    }
}
