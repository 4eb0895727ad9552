/// <summary>
/// Enums for cash direction, tyres on or off, destination kinds and account types.
/// </summary>
public enum Cash { Add, Subtract };
public enum TyresOn { tyresOn, tyresOff };
public enum DestinationType { Normal, Action, OnlyAction, OnlyActionTrigger, Final, Hide, WaitForOk, DoNothing };
public enum AccountType { appStore, Android };
public enum AccountNames { GallaRix };
