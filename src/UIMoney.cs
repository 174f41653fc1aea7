using UnityEngine;

/// <summary>
/// Price button of the money panel: what it deals in, whether it buys or sells, and the amount it
/// shows ("750 $", "4 RP").
/// </summary>
public class UIMoney : UIButton
{
    public enum MoneyType { Dollars, Credits }
    public enum DealType { Buy, Sell }

    public MoneyType Money;
    public DealType Deal;

    private int _value;

    public int Value
    {
        get { return _value; }
        set
        {
            _value = value;
            Text = value + (Money == MoneyType.Dollars ? " $" : " RP");
        }
    }
}
