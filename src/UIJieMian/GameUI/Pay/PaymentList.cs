/*
 * Carries one payment row's name label and the type, price and card flag that Fill sets.
 */
using UnityEngine;

public class PaymentList : MonoBehaviour 
{
    public UILabel _PayName;

    public string payType;
    public string payNum;
    public bool isPhoneCard;
}
