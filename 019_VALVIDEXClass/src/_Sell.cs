namespace VALVIDEX.Class
{
	/// <summary>
	/// 销售管理：这里只有库房页面调用的两个流程方法的空壳，销售管理（part 005）写出它们
	/// </summary>
	public class _Sell
	{
		/// <summary>
		/// 销售单的流程前进一步（销售管理写出）
		/// </summary>
		public void _Sell_AddNew_Flow(int nSellBillID)
		{
		}

		/// <summary>
		/// 销售退货单的流程前进一步（销售管理写出）
		/// </summary>
		public void _Sell_Return_Flow(int nSellBackBillID)
		{
		}
	}
}
