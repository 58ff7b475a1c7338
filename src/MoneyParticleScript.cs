/*
 * A money drop particle. SetMaterial stores the amount and picks a coin, bill, wad or bullion
 * material. OnActive shows the object and runs PlayParticle. PlayParticle plays a sound, adds the
 * amount to the user's money and pops a label after 0.4 seconds, then destroys or hides the object
 * 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// MONEYのパーティクル
/// </summary>
public class MoneyParticleScript : MonoBehaviour {
    private ParticleSystem particleSystem;
    private Material material;

    [SerializeField]
    private Material[] moneyMaterial;

    /// <summary>お金のタイプ</summary>
    public enum MAT_TYPE
    {
        Coin,
        Bill,
        WadOfMoney,
        GoldBullion
    }

    private decimal money;

    /// <summary>お金ラベル</summary>
    [SerializeField]
    private GameObject popLabel;
    /// <summary>お金ラベルのパレント</summary>
    public Transform labelParent;

    /// <summary>注意ラベルの位置調整</summary>
    public Vector3 adjustPopPos;

    /// <summary>終了時に消去を行うか／NGUIで音を鳴らすとき用</summary>
    public bool isDest = true;

	void Awake () {
        particleSystem = GetComponent<ParticleSystem>();
	}

    /// <summary>マテリアル切替</summary>
    public void SetMaterial(decimal money)
    {
        this.money = money;
        if (Framework.Core.Instance.App.itemParam.isMoneyTree)
        {
            // With the money tree active, the amount that is later added and shown is doubled.
            this.money *= 2;   
        }

        Renderer renderer = GetComponent<Renderer>();
        MAT_TYPE type = MAT_TYPE.Coin;

        if (renderer == null && particleSystem != null){
            renderer = particleSystem.GetComponent<Renderer>();
        }

        // The tier is chosen from the argument before the doubling. The checks run in ascending
        // order, so the last one that matches wins: 5,000 gives Bill, 2×10¹² gives WadOfMoney, and
        // 10²¹ or more gives GoldBullion.
        if (money >= 1000)
        {
            type = MAT_TYPE.Bill;
        }
        if (money >= 1000000000000)
        {
            type = MAT_TYPE.WadOfMoney;
        }
        if (money >= 1000000000000000000000m)
        {
            type = MAT_TYPE.GoldBullion;
        }

        if (renderer != null)
        {
            // The current material's render queue is copied onto the new material so the draw
            // order stays the same.
            int renderQueue = renderer.sharedMaterial.renderQueue;
            material = moneyMaterial[(int)type];
            material.renderQueue = renderQueue;
            renderer.material = material;
        }
    }

    /// <summary>マテリアル切替</summary>
    public void SetMaterial(MAT_TYPE type)
    {
        Renderer renderer = GetComponent<Renderer>();

        if (renderer == null && particleSystem != null)
        {
            renderer = particleSystem.GetComponent<Renderer>();
        }

        if (renderer != null)
        {
            // This reads the material field, so the amount overload must have set it first.
            int renderQueue = material.renderQueue;
            material = moneyMaterial[(int)type];
            material.renderQueue = renderQueue;
            renderer.material = material;
        }
    }

    /// <summary>
    /// アクティブ化
    /// </summary>
    public void OnActive()
    {
        gameObject.SetActive(true);
        StartCoroutine(PlayParticle());
    }

    /// <summary>削除</summary>
    public void OnDisable()
    {
        if (isDest)
        {
            Destroy(gameObject);
        }
        else{
            gameObject.SetActive(false);
        }
    }

    /// <summary>パーティクル再生</summary>
    /// <returns></returns>
    IEnumerator PlayParticle()
    {

        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.DropMoney_Se);
        yield return new WaitForSeconds(0.4f);

        // お金を加算
        CreatLabel(money);

        yield return new WaitForSeconds(0.3f);

        OnDisable();
    }

    /// <summary>
    ///注意書き作成
    /// </summary>
    public void CreatLabel(decimal money)
    {
        // Money is added only when both the label parent and the label prefab are set. Otherwise
        // nothing is credited.
        if (labelParent != null && popLabel != null)
        {
            // お金繰り上げ
            Framework.Core.Instance.App.userData.AddMoney(money);
            GameObject label = NGUITools.AddChild(labelParent.gameObject,popLabel);
            label.GetComponent<CoinLabel>().PopUp(adjustPopPos.x, adjustPopPos.y, money);
        }
    }
}
