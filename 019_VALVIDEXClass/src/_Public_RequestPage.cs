using System;
using System.Data;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 各页面共用的查询：下拉列表、名称检查、自动完成等
	/// </summary>
	public class _Public_RequestPage
	{
	}
}
