using UnityEngine;

/// <summary>
/// FENVODOR NarichifulVer カマ事象【効果線】
/// </summary>
public class KamBGLine : MonoBehaviour {
	
    /// <summary>
    /// Turns the whole effect-line object on or off.
    /// </summary>
    public void Visible( bool flag ){
        this.gameObject.SetActive(flag);
    }
}
