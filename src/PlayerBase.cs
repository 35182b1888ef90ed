/// <summary>
/// Holds the player's soft and hard currency balances and the doorway to use next, which the
/// constructor takes from MapLibrary. changeSoftCurrency and changeHardCurrency refuse any change
/// that would go below zero. An accepted change raises the matching event with the old balance and
/// saves the player data. The properties set balances directly, with no event and no save.
/// </summary>
public class PlayerBase {
	public delegate void OnCurrencyChanged(int aOldValue);
	public event OnCurrencyChanged onSoftCurrencyChanged;
	public event OnCurrencyChanged onHardCurrencyChanged;
	private Doorway _futureDoorway=null;
	private int _hardCurrency=0;
	private int _softCurrency=0;
	
	public int hardCurrency {get {return _hardCurrency;} set {_hardCurrency = value;} }
	public int softCurrency {get {return _softCurrency;} set {_softCurrency = value;} }

	public PlayerBase() {
		if (_futureDoorway == null) {
			_futureDoorway = MapLibrary.getInitDoorway();
		}
	} 

	//---------------------------------------------------------------------
	public bool changeSoftCurrency(int aAmount) {
		// With a balance of 50, a change of -60 would give -10 and is refused with false; a change
		// of -50 leaves 0 and is accepted.
		if (_softCurrency+aAmount >= 0) {
			_softCurrency += aAmount;
			// The old value is worked out again as new minus amount: 50 plus 20 gives 70, and
			// listeners receive 50.
			if (onSoftCurrencyChanged != null) { onSoftCurrencyChanged(_softCurrency - aAmount); }
			utils.SaveGameUtils.REF.SavePlayerData ();
			return true;
		}
		return false;
	}
	//---------------------------------------------------------------------
	public bool changeHardCurrency(int aAmount) {
		if (_hardCurrency+aAmount >= 0) {
			_hardCurrency += aAmount;
			if (onHardCurrencyChanged != null) { onHardCurrencyChanged(_hardCurrency - aAmount); }
			utils.SaveGameUtils.REF.SavePlayerData ();
			return true;
		}
		return false;
	}

	//---------------------------------------------------------------------
	public virtual void initForDebug() {}

	//---------------------------------------------------------------------
	public virtual void saveAll() {}
	
	
	public Doorway futureDoorway {get {return _futureDoorway;} set {_futureDoorway = value;}}
	
	
}
