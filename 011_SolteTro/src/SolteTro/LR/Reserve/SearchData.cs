namespace SolteTro.LR.Reserve
{
	/// <summary>
	/// As a struct, default(SearchData) has null strings and status, age and num set to 0.
	/// </summary>
	public struct SearchData
	{
		public string department;
		public string doctor;
		public string disease;
		public int status;
		public string uid;
		public string region;
		public string pageurl;
		public string remark;

		/// <summary>
		///     性别
		/// </summary>
		public string sex;

		/// <summary>
		///     年龄
		/// </summary>
		public int age;

		/// <summary>
		///     姓名
		/// </summary>
		public string name;

		/// <summary>
		///     电话
		/// </summary>
		public string telephone;

		/// <summary>
		/// Zero is also the unset default here.
		/// </summary>
		public int num;
		public string operatorname;
	}
}
