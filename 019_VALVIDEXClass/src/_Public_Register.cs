// 注册检查的替代实现：这里代替软件制作者的授权检查，永远回答"未注册"。
// 没有任何设置、注册码、日期或类可以让它通过；未注册版本的限制见 _Public_Page.MaxTestCount。
using System;
using System.Security.Cryptography;
using System.Text;

namespace VALVIDEX.Class
{
	/// <summary>
	/// 软件注册信息（替代实现，永远未注册）
	/// </summary>
	public class _Public_Register
	{
		/// <summary>
		/// 软件是否已经注册：永远为 false
		/// </summary>
		internal static bool _HaveRegister
		{
			// Constant false; nothing in this class can make it true.
			get { return false; }
		}

		/// <summary>
		/// 注册用户的公司名称：未注册，为空
		/// </summary>
		internal static string _Register_CompanyName
		{
			get { return ""; }
		}

		/// <summary>
		/// 本机的机器码，由机器名、处理器数和操作系统算出，注册时提供给软件制作者
		/// </summary>
		public string _Get_ComputerCode
		{
			get
			{
				// The machine name, processor count and OS version string are joined with "|" and
				// MD5-hashed as UTF-8, so the code changes when any of the three changes.
				byte[] byteHash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.VersionString));
				StringBuilder strCode = new StringBuilder();
				// The first 8 hash bytes become hex pairs, with a dash before bytes 2, 4 and 6:
				// XXXX-XXXX-XXXX-XXXX.
				for (int i = 0; i < 8; i++)
				{
					if (i > 0 && i % 2 == 0) strCode.Append("-");
					strCode.Append(byteHash[i].ToString("X2"));
				}
				return strCode.ToString();
			}
		}
	}
}
