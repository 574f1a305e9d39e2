/*
 * Builds and drives one selectable weapon slot. InitModel clones the weapon prefab whose weaponId
 * matches and attaches an effect chosen by type under child 1/0. It then either registers the slot
 * in MyWeaponGM's selectWeapons list, or tints and spins the model to match MyWeaponGM's
 * selectWeapon. OnSelect and OnDisSelect switch the highlight on and off through tweens, the
 * shared description text and the selection particles. OnSelect ends with IsSelect, which leaves
 * isSelect true on this slot and false on every other slot in selectWeapons. InitModel must run
 * first, because it assigns selectGb, selectParticl and the model that the other methods read.
 */
using UnityEngine;
using DG.Tweening;
using SuperScrollView;

public class weaponSelectUi : MonoBehaviour
{
    public GameObject selectGb;

    private GameObject weaponModel;
    public weaponMove[] myWeaponModel;

    public bool isSelect;
    public int weapontType;
    public int weaponId;
    public GameObject[] weaponEffects;
    public GameObject currentEffect;


    public GameObject selectParticl;
    public void InitModel(int id, int type, bool isAddList)
    {
        currentEffect = null;
        selectParticl = null;
        // A slot with more than two children has already been initialised. The old effect (child
        // 1/0/1) and the old model clone (child 2) are destroyed so that a second call does not
        // stack them. Unity's Destroy is deferred, so the old objects still exist for the rest of
        // this call.
        if(transform.childCount > 2)
        {
            Destroy(transform.GetChild(1).GetChild(0).GetChild(1).gameObject);
            Destroy(transform.GetChild(2).gameObject);
        }
        weaponId = id;
        // Every prefab is checked and weaponModel keeps the clone from the last prefab whose
        // weaponId equals id.
        for(int i = 0; i < myWeaponModel.Length; i++)
        {
            if(id == myWeaponModel[i].weaponId)
            {
                weaponModel = GameObject.Instantiate(myWeaponModel[i].gameObject);
            }
        }
        // The clone is parented to the slot itself and becomes its third child, which is what the
        // childCount check above relies on.
        weaponModel.transform.SetParent(this.transform);
        weaponModel.transform.localPosition = new Vector3(0, 0, 0);
        weaponModel.transform.localScale = new Vector3(182.8029f, 182.8029f, 182.8029f);
        weapontType = type;
        weaponModel.GetComponent<weaponMove>().weaponType = type;

        // Types 0-2 use effect 0, types 3-5 use effect 1, and anything else, including 6-8 and
        // negative values, uses effect 2. For example, type 4 picks weaponEffects[1].
        if(type >= 0 && type <= 2)
        {
            currentEffect = GameObject.Instantiate(weaponEffects[0]);
        }
        else if(type >= 3 && type <=  5)
        {
            currentEffect = GameObject.Instantiate(weaponEffects[1]);
        }
        else
        {
            currentEffect = GameObject.Instantiate(weaponEffects[2]);
        }
        currentEffect.transform.SetParent(transform.GetChild(1).GetChild(0));
        currentEffect.transform.localPosition = Vector3.zero;

        // selectGb and selectParticl are read back from the hierarchy on every call, so OnSelect
        // and OnDisSelect always act on the current slot's objects.
        selectGb = transform.GetChild(1).GetChild(0).gameObject;
        selectParticl = selectGb.transform.GetChild(0).gameObject;

        if (isAddList) //isAddList  判定是抽屉盒子里的武器
        {
            MyWeaponGM._instance.selectWeapons.Add(this.gameObject);
        }

        // The highlight starts hidden; OnSelect turns it on.
        selectParticl.SetActive(false);
        selectParticl.transform.GetChild(1).gameObject.SetActive(false);

        transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        // Slots in the list get a white effect. In the other case, the colour and score come from
        // MyWeaponGM's selectWeapon, so that object must be set beforehand.
        if (isAddList)
        {
            ParticleSystem.MainModule currentParticle = currentEffect.transform.GetChild(0).GetComponent<ParticleSystem>().main;
            currentParticle.startColor = Color.white;
        }
        else
        {
            ParticleSystem.MainModule currentParticle = currentEffect.transform.GetChild(0).GetComponent<ParticleSystem>().main;
            currentParticle.startColor = MyWeaponGM._instance.selectWeapon.GetComponent<weaponItem>().mIcon.color;
            int weaponScore = MyWeaponGM._instance.selectWeapon.GetComponent<weaponItem>().MyWeapon.WeaponScore;
            currentEffect.SetActive(true);
            weaponModel.transform.localPosition = new Vector3(0f, 0f, -42.0f);
            weaponModel.transform.DORotate(new Vector3(0f, 360f, 0f), 2f, RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);

            // A score of 75 shows effect child 1 but keeps its child 0 hidden. A score of 85
            // passes both checks, so child 0 is shown and the shared trail material is tinted with
            // the icon colour.
            if (weaponScore >= 70)
            {
                currentEffect.transform.GetChild(1).gameObject.SetActive(true);
                currentEffect.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
            }

            if (weaponScore >= 81)
            {
                currentEffect.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                MyWeaponGM._instance.weaponTrailMaterial.SetColor("_TintColor", MyWeaponGM._instance.selectWeapon.GetComponent<weaponItem>().mIcon.color);

            }
        }
    }
    public void OnSelect()
    {
        selectGb.transform.DOScale(1.5f, 0.5f);
        selectGb.transform.DOLocalMoveY(-0.05f, 0.5f);
        // The description is chosen from the model's weaponType, which InitModel copied from its
        // type argument.
        MyWeaponGM._instance.weaponuiManager.WeaponPlayerDes.text = SetDesStr(weaponModel.GetComponent<weaponMove>().weaponType);
        MyWeaponGM._instance.weaponuiManager.WeaponPlayerDes.gameObject.SetActive(true);
        transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
        selectParticl.SetActive(true);
        // The particle children are enlarged to 1.5 here and stay at that size until
        // OnOkButtonDown sets them back to one.
        selectParticl.transform.GetChild(0).localScale = new Vector3(1.5f, 1.5f, 1.5f);
        selectParticl.transform.GetChild(1).localScale = new Vector3(1.5f, 1.5f, 1.5f);
        Uimanager._instance.au_DianJiBinQI.Play();
        IsSelect();
    }
    /// <summary>
    /// Reverses the tweens from OnSelect and hides the description text, which is shared by all
    /// slots.
    /// </summary>
    public void OnDisSelect()
    {
        selectGb.transform.DOScale(1f, 0.5f);
        selectGb.transform.DOLocalMoveY(0f, 0.5f);

        MyWeaponGM._instance.weaponuiManager.WeaponPlayerDes.gameObject.SetActive(false);
         selectParticl.SetActive(false);
        transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears the flag on every listed slot and then sets it here, so this slot ends as the only
    /// one in the list that is marked selected.
    /// </summary>
    public void IsSelect()
    {
        for (int i = 0; i < MyWeaponGM._instance.selectWeapons.Count; i++)
        {
            MyWeaponGM._instance.selectWeapons[i].GetComponent<weaponSelectUi>().isSelect = false;
        }
        isSelect = true;
    }
    /// <summary>
    /// Maps the type in groups of three onto three description texts; any type outside 0-8 returns
    /// an empty string.
    /// </summary>
    public string SetDesStr(int type)
    {
        switch (type)
        {
            case 0:
                return MyWeaponGM._instance.weaponuiManager.weaponBaiRenDes.text;
            case 1:
                return MyWeaponGM._instance.weaponuiManager.weaponBaiRenDes.text;
            case 2:
                return MyWeaponGM._instance.weaponuiManager.weaponBaiRenDes.text;
            case 3:
                return MyWeaponGM._instance.weaponuiManager.weaponDaoKuangDes.text;
            case 4:
                return MyWeaponGM._instance.weaponuiManager.weaponDaoKuangDes.text;
            case 5:
                return MyWeaponGM._instance.weaponuiManager.weaponDaoKuangDes.text;
            case 6:
                return MyWeaponGM._instance.weaponuiManager.weaponXueJiDes.text;
            case 7:
                return MyWeaponGM._instance.weaponuiManager.weaponXueJiDes.text;
            case 8:
                return MyWeaponGM._instance.weaponuiManager.weaponXueJiDes.text;
            default:
                return string.Empty;
        }
    }
}
