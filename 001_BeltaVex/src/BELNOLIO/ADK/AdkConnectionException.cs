using System;
using System.Runtime.Serialization;

namespace BELNOLIO.Adk
{

	/// <summary>
	/// Adk connection exception
	/// </summary>
	[Serializable()]
	public class AdkConnectionException : Exception
	{
		/// <summary>
		/// AdkConnectionException
		/// </summary>
		public AdkConnectionException() : base() { }
		/// <summary>
		/// AdkConnectionException with message
		/// </summary>
		/// <param name="message"></param>
		public AdkConnectionException(string message) : base(message) { }
		/// <summary>
		/// AdkConnectionException with message and Inner exception
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public AdkConnectionException(string message, Exception innerException) : base(message, innerException) { }
		/// <summary>
		/// AdkConnectionException read back from the values GetObjectData stores
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected AdkConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			Company = info.GetString("Company");
			CommonFiles = info.GetString("CommonFiles");
		}

		/// <summary>
		/// Company
		/// </summary>
		public string Company { get; set; }
		/// <summary>
		/// CommonFiles
		/// </summary>
		public string CommonFiles { get; set; }

		/// <summary>
		/// Get Object Data
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base call stores the standard exception fields. The extra values go under the
			// keys "Company" and "CommonFiles", which any reader has to use.
			base.GetObjectData(info, context);
			info.AddValue("Company", Company);
			info.AddValue("CommonFiles", CommonFiles);
		}
	}
}
