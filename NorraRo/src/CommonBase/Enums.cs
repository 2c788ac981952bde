namespace CommonBase
{
    /// <summary>
    /// Invoice payment types; the numbers are the indexes of CNN.hashpayment (0 is "Not Paid").
    /// </summary>
    public enum PaymentType
    {
        PT_Visa = 1, PT_Master = 2, PT_Amex = 3, PT_Discover = 4, PT_Cash = 5, PT_GiftCard = 6,
        PT_Check = 7, PT_Debit = 8, PT_DinersClub = 9, PT_Complimentary = 10, PT_Carte = 11,
        PT_HouseAccount = 12, PT_GrubHub = 13, PT_UberEats = 14, PT_Doordash = 15
    }

    /// <summary>
    /// Values of CreditSetC.CreditConnectValue, an int: 0 sends over the network, 1 dials the modem.
    /// </summary>
    public static class CreditConnection
    {
        public const int LAN = 0;
        public const int MODEM = 1;
    }
}

namespace NorraRo
{
    // Order types are the indexes of CNN.OrdertypesEn: 0 Delivery, 1 Dine In, 2 Wait, 3 PickUp,
    // 4 Buffet, 5 To Go, 6 Drive Thou.
    public enum OrderTypes { Delivery = 0, DINE_IN = 1, WaitFMLater = 2, PickUp = 3, Party = 4 }
    public enum EmOrderType { TAKEAWAY = 0, DINE_IN = 1, BUFFET = 4 }
    public enum EnumOrderType { TAKEOUT = 0, SEATED = 1 }
    public enum EOrderType { OT_Delivery = 0 }

    /// <summary>
    /// An order type slot with no name (OrdertypesEn[7] is empty), so lists that look the type up
    /// stay in range.
    /// </summary>
    public enum ORDERSTATE { UNKNOWN = 7 }

    public static class OrderLib
    {
        public enum OrderTypeEnum { dine = 1 }
    }

    public static class Lib
    {
        public enum ORDER_TYPE { 堂吃 = 1 }
    }

    // Payment types as in CommonBase.PaymentType; the card types (1-4) are below Cash.
    public enum PayType { Cash = 5, GiftCard = 6 }
    public enum EmPaymentType { GiftCard = 6 }

    /// <summary>
    /// Values of the VIPPointSetting setting (0 is off).
    /// </summary>
    public enum VipPointType { Point = 1, RewardPoint = 2, Amount = 3 }

    /// <summary>
    /// The two employee roles (CNN.stafftypes) CashierAndManagerForCashPay lets take cash, as
    /// frmSetOrder checks them: manager (0) and cashier (3).
    /// </summary>
    public enum LevelType { LEVELMANAGER = 0, LEVELBOSS = 3 }

    /// <summary>
    /// Values of CNN.CreditAPI: 1 takes cards through the NFC terminal (POSLink).
    /// </summary>
    public enum ApiType { Credit = 1 }

    /// <summary>
    /// Index in CNN.ccTransactionType of the mode the refund screen is opened with ("C1").
    /// </summary>
    public enum ccTransactionType { Return = 0 }

    /// <summary>
    /// TabIndex bases of the order list cells; a cell's index is its base plus its row, as in
    /// frmCustOrder's PnlistBt (title 79, name 80, quantity 5000, price 6000).
    /// </summary>
    public enum EventControlIDRange
    {
        OrderCtrlPnlistTitle = 79, OrderCtrlPnlist = 80, OrderCtrlPnlistQty = 5000, OrderCtrlPnlistPrice = 6000,
        OrderCtrlPnlistBK = 80, OrderCtrlPnlistQtyBK = 5000, OrderCtrlPnlistPriceBK = 6000
    }

    public enum enumAction { CardNew, CardUpdate, CardDel }

    public enum Chars { Space = 32 }

    /// <summary>
    /// StringFormat of the credit XML builders, which is Globals.StringFormat.
    /// </summary>
    public class Utils : Common.Globals
    {
    }
}
