/*
 * Holds one payment-order update as Hebrew-labelled fields. Its status and payment-method fields
 * name a reference table and that table's VALUE column in their Display attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace NetHozlapCommon.Model.Events.Entity
{
    /// <summary>
    /// An update of a payment order, sent in events of type 2510.
    /// </summary>
    public class UpdatePaymentOrderData
    {
        [Display(Name = "מזהה הוראת תשלום")]
        public int PaymentOrderId;

        [Display(Name = "ת. עדכון")]
        public DateTime OrderDate;

        [Display(Name = "סטאטוס עדכני של הוראת התשלום", GroupName = "rt_PaymentOrderStatus", Description = "VALUE")]
        public int PaymentOrderStatusID;

        /// <summary>
        /// The payment method id is a string, unlike the int status id above it.
        /// </summary>
        [Display(Name = "שיטת תשלום עדכנית- מרכז סליקה בנקאי/שיק", GroupName = "rt_SAPPaymentMethodType", Description = "VALUE")]
        public string PaymentMethodTypeID;

        [Display(Name = "מספר שיק/מס\"ב עדכני")]
        public string PaymentIdentifier;

        [Display(Name = "סכום ההחזר לתשלום")]
        public float RefundSum;
    }
}
