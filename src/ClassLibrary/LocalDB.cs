/*
 * Maps a LINQ to SQL local database with one table, Locals, whose rows are Local objects. Each
 * Local raises PropertyChanging before and PropertyChanged after a real value change, which lets
 * the DataContext track edits. Latitude and Longitude together form the primary key. A version
 * column supports concurrency checks on update and delete.
 */
#pragma warning disable 1591

namespace CityInfo.Models.CityInfoLDB
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	public partial class LocalDB : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so the attribute mapping is built once and shared by every LocalDB instance.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// The connection string goes straight to DataContext together with the shared mapping
		/// source.
		/// </summary>
		public LocalDB(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<Local> Locals
		{
			get
			{
				return this.GetTable<Local>();
			}
		}
	}
	
	/// <summary>
	/// With no Name given, TableAttribute maps the class to a table named after it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Local : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _Nome;
		
		private string _Detalhes;
		
		private System.Nullable<decimal> _Latitude;
		
		private System.Nullable<decimal> _Longitude;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Nome", CanBeNull=true)]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				// Assigning an equal value raises no events. Raising PropertyChanging before the
				// assignment lets the DataContext capture the original value.
				if ((this._Nome != value))
				{
					if ((this.PropertyChanging != null))
					{
						this.PropertyChanging(this, new PropertyChangingEventArgs("Nome"));
					}
					this._Nome = value;
					if ((this.PropertyChanged != null))
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs("Nome"));
					}
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Detalhes", CanBeNull=true)]
		public string Detalhes
		{
			get
			{
				return this._Detalhes;
			}
			set
			{
				if ((this._Detalhes != value))
				{
					if ((this.PropertyChanging != null))
					{
						this.PropertyChanging(this, new PropertyChangingEventArgs("Detalhes"));
					}
					this._Detalhes = value;
					if ((this.PropertyChanged != null))
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs("Detalhes"));
					}
				}
			}
		}
		
		/// <summary>
		/// Latitude and Longitude together form the composite key. Inserting two places with
		/// identical coordinates therefore collides, even if their Nome differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Latitude", IsPrimaryKey=true)]
		public System.Nullable<decimal> Latitude
		{
			get
			{
				return this._Latitude;
			}
			set
			{
				if ((this._Latitude != value))
				{
					if ((this.PropertyChanging != null))
					{
						this.PropertyChanging(this, new PropertyChangingEventArgs("Latitude"));
					}
					this._Latitude = value;
					if ((this.PropertyChanged != null))
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs("Latitude"));
					}
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Longitude", IsPrimaryKey=true)]
		public System.Nullable<decimal> Longitude
		{
			get
			{
				return this._Longitude;
			}
			set
			{
				if ((this._Longitude != value))
				{
					if ((this.PropertyChanging != null))
					{
						this.PropertyChanging(this, new PropertyChangingEventArgs("Longitude"));
					}
					this._Longitude = value;
					if ((this.PropertyChanged != null))
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs("Longitude"));
					}
				}
			}
		}

		/// <summary>
		/// LINQ to SQL sets this column on every write and compares it on update or delete. A
		/// mismatch raises a change conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(IsVersion=true)] private System.Data.Linq.Binary version;
	}
}
#pragma warning restore 1591
