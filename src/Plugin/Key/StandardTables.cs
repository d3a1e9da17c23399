namespace TFlex.Gears.Plugin.Key
{
	using System.Resources;


	/// <summary>
	/// Загрузка и кэширование таблиц из ресурсов
	/// </summary>
	internal class StandardTables
	{
		#region Yclosure

		/// <summary>
		/// Шпонка ГОСТ 23360-78
		/// </summary>
		public double[,] Gost23360
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 10748-79
		/// </summary>
		public double[,] Gost10748
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 29175-91
		/// </summary>
		public double[,] Gost29175
		{
			get;
		}

		/// <summary>
		/// Вал ГОСТ 8790-79
		/// </summary>
		public double[,] Gost8790
		{
			get;
		}

		/// <summary>
		/// Пазы ГОСТ 8790-79
		/// </summary>
		public double[,] Gost8790Bores
		{
			get;
		}

		/// <summary>
		/// Вал ГОСТ 12208-66
		/// </summary>
		public double[,] Gost12208
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ Р ИСО 773-98
		/// </summary>
		public double[,] IsoR773
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 6885
		/// </summary>
		public double[,] Din6885
		{
			get;
		}


		/// <summary>
		/// Шпонка DIN 6885-2
		/// </summary>
		public double[,] Din6885_2
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 6885-3
		/// </summary>
		public double[,] Din6885_3
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 24068-80 (т.к. DIN 71803-88 убрали, а эту также как аналогичную использовали)
		/// </summary>
		public double[,] Gost24068
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 6884 (т.к. DIN 6884-66 убрали в 2000 году, а стандарт как аналогичный использовали)
		/// </summary>
		public double[,] Din6884
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 6886 (т.к. DIN 6886-66 убрали в 1994 году, а стандарт как аналогичный использовали)
		/// </summary>
		public double[,] Din6886
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 24067-80 (т.к. DIN 6887-66 убрали, а эту как аналогичную использовали)
		/// </summary>
		public double[,] Din6887
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ Р ИСО 3912-2008
		/// </summary>
		public double[,] GostR50536
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 6889
		/// </summary>
		public double[,] Din6889
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 24071-97
		/// </summary>
		public double[,] Gost24071
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 6888
		/// </summary>
		public double[,] Din6888
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 3128-70
		/// </summary>
		public double[,] Gost3128
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 12207-66
		/// </summary>
		public double[,] Gost12207
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 24069-80
		/// </summary>
		public double[,] Gost24069
		{
			get;
		}

		/// <summary>
		/// Шпонка ГОСТ 24070-80
		/// </summary>
		public double[,] Gost24070
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 268
		/// </summary>
		public double[,] Din268
		{
			get;
		}

		/// <summary>
		/// Шпонка DIN 271
		/// </summary>
		public double[,] Din271
		{
			get;
		}

		/// <summary>
		/// Таблица допусков шпоночного соединения
		/// </summary>
		public double[,] KeyAssemblyTolerances
		{
			get;
		}

		#endregion Yclosure

		#region Статика

		#region Поля

		/// <summary>
		/// Единственный экземпляр этого класса
		/// </summary>
		public static StandardTables Instance
		{
			get;
		}

		#endregion

		#region Конструкторы

		/// <summary>
		/// Статический конструктор, вызываемый однократно при первом обращении к классу
		/// </summary>
		static StandardTables( )
		{
			// Building the instance in the static constructor loads all tables once per
			// application domain, on first access, before Instance is read.
			Instance = new StandardTables( );
		}

		#endregion

		#endregion Статика
		#region Конструкторы

		/// <summary>
		/// Конструктор
		/// </summary>
		private StandardTables( )
		{
			// Загрузка всех таблиц из ресурсов в кэш

			TableReader reader = new TableReader( );

			// Each resource key must match the stored table name exactly; the tables are read only
			// here, and the properties have no setter, so they cannot be reloaded later.
			this.Gost23360 = reader.ReadDoubleArray("Gost23360");
			this.Gost10748 = reader.ReadDoubleArray("Gost10748");
			this.Gost29175 = reader.ReadDoubleArray("Gost29175");
			this.Gost8790 = reader.ReadDoubleArray("Gost8790");
			this.Gost8790Bores = reader.ReadDoubleArray("Gost8790Bores");
			this.Gost12208 = reader.ReadDoubleArray("Gost12208");
			this.IsoR773 = reader.ReadDoubleArray("IsoR773");
			this.Din6885 = reader.ReadDoubleArray("Din6885");
			this.Din6885_2 = reader.ReadDoubleArray("Din6885_2");
			this.Din6885_3 = reader.ReadDoubleArray("Din6885_3");
			this.Gost24068 = reader.ReadDoubleArray("Gost24068");
			this.Din6884 = reader.ReadDoubleArray("Din6884");
			this.Din6886 = reader.ReadDoubleArray("Din6886");
			// The Din6887 property holds the table loaded under the "Din6887" key, while the
			// property's own summary names a different standard.
			this.Din6887 = reader.ReadDoubleArray("Din6887");
			// The GostR50536 property is loaded from the "GostR50536" resource, even though its
			// summary names a different standard.
			this.GostR50536 = reader.ReadDoubleArray("GostR50536");
			this.Din6889 = reader.ReadDoubleArray("Din6889");
			this.Gost24071 = reader.ReadDoubleArray("Gost24071");
			this.Din6888 = reader.ReadDoubleArray("Din6888");
			this.Gost3128 = reader.ReadDoubleArray("Gost3128");
			this.Gost12207 = reader.ReadDoubleArray("Gost12207");
			this.Gost24069 = reader.ReadDoubleArray("Gost24069");
			this.Gost24070 = reader.ReadDoubleArray("Gost24070");
			this.Din268 = reader.ReadDoubleArray("Din268");
			this.Din271 = reader.ReadDoubleArray("Din271");
			 this.KeyAssemblyTolerances = reader.ReadDoubleArray( "KeyAssemblyTolerances" ); 
		}
		#endregion
	}
}
