/*
 * Shows or hides each accessory mesh on a character model once, at Start, from the wearing flags
 * of the nearest CharacterController in its parents.
 */
using UnityEngine;

public class ChracterElements:MonoBehaviour
{
	public GameObject _hat;

	public GameObject _tie;

	public GameObject _gogle;

	public GameObject _bag;

	public GameObject _girlHair;

	public GameObject _funkyHair;

	public GameObject _helmet;

	public GameObject _ribban;

	public GameObject _headPhones;

	public GameObject _horseRiderCap;

	public GameObject _suitCase;

	public GameObject _knife;

	public GameObject _smallGun;

	public GameObject _bigGun;

	private ChatracterWearingObjects _characterWearing;

	private void Start()
	{
		// GetComponentInParent also checks this object. Every accessory field must be assigned,
		// since each renderer is read unconditionally, and flags changed after this Start do not
		// change the renderers.
		this._characterWearing = base.transform.GetComponentInParent<CharacterController>()._characterWearing;
		this._hat.renderer.enabled = this._characterWearing.hat;
		this._gogle.renderer.enabled = this._characterWearing.glasses;
		this._tie.renderer.enabled = this._characterWearing.tie;
		this._bag.renderer.enabled = this._characterWearing.bag;
		this._girlHair.renderer.enabled = this._characterWearing.girlHair;
		this._funkyHair.renderer.enabled = this._characterWearing.funkyhiar;
		this._helmet.renderer.enabled = this._characterWearing.helmet;
		this._headPhones.renderer.enabled = this._characterWearing.headPhone;
		this._horseRiderCap.renderer.enabled = this._characterWearing.horceRideHat;
		this._ribban.renderer.enabled = this._characterWearing.ribban;
		this._suitCase.renderer.enabled = this._characterWearing._suitCase;
		this._knife.renderer.enabled = this._characterWearing._knife;
		this._smallGun.renderer.enabled = this._characterWearing._smallGun;
		this._bigGun.renderer.enabled = this._characterWearing._bigGun;
	}
}
