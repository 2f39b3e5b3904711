namespace RALSAFEN.SdKp.Client.Library
{
    /// <summary>
    /// A recharge order as the service returns it; url is the payment path after wxapi or alipayapi.
    /// </summary>
    public class Store_Recharge_Order
    {
        public int productid { get; set; }

        public int quantity { get; set; }

        public string url { get; set; }

        public bool payed { get; set; }
    }
}
