/*
 * LINQ to SQL entity classes for the main.Category, main.Expense and main.User tables, where a
 * user owns categories and expenses and a category groups expenses. Every column setter raises
 * PropertyChanging before and PropertyChanged after a real change, which lets a DataContext track
 * edits. Each relationship is kept in step from both ends. Assigning the single reference updates
 * the parent's EntitySet and the foreign key ID, and adding to or removing from an EntitySet runs
 * attach or detach callbacks that assign the reference back.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Data.Linq;

/// <summary>
/// Category row: belongs to one User through UserID and holds the expenses that point at it.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="main.Category")]
public class Category : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private int _id;

	private int _userID;

	/// <summary>
	/// Reference to the owning user; once it has a loaded or assigned value, UserID can no longer
	/// be set directly.
	/// </summary>
	private EntityRef<User> _user = default(EntityRef<User>);

	private EntitySet<Expense> _expense;

	/// <summary>
	/// One shared args instance is reused for every changing notification, so no allocation happens
	/// per change.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

	/// <summary>
	/// Adding an Expense to this set calls Expense_Attach, which assigns its Category and so its
	/// CategoryID; removing one calls Expense_Detach.
	/// </summary>
	public Category()
	{
		this._expense = new EntitySet<Expense>(new Action<Expense>(this.Expense_Attach), new Action<Expense>(this.Expense_Detach));
	}

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", Name="ID", DbType="integer", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
	public int ID
	{
		get
		{
			return this._id;
		}
		set
		{
			if ((this._id != value))
			{
				this.SendPropertyChanging();
				this._id = value;
				this.SendPropertyChanged("ID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userID", Name="UserID", DbType="integer", AutoSync=AutoSync.Never, CanBeNull=false)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public int UserID
	{
		get
		{
			return this._userID;
		}
		set
		{
			if ((this._userID != value))
			{
				// Throws once User is loaded or assigned, so change the owner through User
				// instead. Example: with User set to user 3, setting UserID to 5 throws, while
				// assigning user 5 to User moves the category and writes 5.
				if (this._user.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.SendPropertyChanging();
				this._userID = value;
				this.SendPropertyChanged("UserID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_user", OtherKey="ID", ThisKey="UserID", Name="fk_Category_0", IsForeignKey=true)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public User User
	{
		get
		{
			return this._user.Entity;
		}
		set
		{
			User previousValue = this._user.Entity;
			// The order prevents endless recursion: the reference is cleared before Remove and set
			// before Add. The detach and attach callbacks in User then find the value already in
			// place and return at this check.
			if ((previousValue != value))
			{
				if ((previousValue != null))
				{
					this._user.Entity = null;
					previousValue.Category.Remove(this);
				}
				this._user.Entity = value;
				if ((value != null))
				{
					value.Category.Add(this);
					// The key is written straight to the field, so no UserID notifications are
					// raised here.
					this._userID = value.ID;
				}
				else
				{
					// Clearing the reference sets UserID to 0.
					this._userID = default(int);
				}
			}
		}
	}

	[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_expense", OtherKey="CategoryID", ThisKey="ID", Name="fk_Expense_1")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public EntitySet<Expense> Expense
	{
		get
		{
			return this._expense;
		}
		set
		{
			this._expense = value;
		}
	}

	public event PropertyChangingEventHandler PropertyChanging;

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Raised before a field changes; with no subscriber it does nothing.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}

	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>
	/// Runs when an Expense is added to this category's set. Assigning entity.Category moves it off
	/// any previous category and copies this ID into its CategoryID.
	/// </summary>
	private void Expense_Attach(Expense entity)
	{
		this.SendPropertyChanging();
		entity.Category = this;
	}

	/// <summary>
	/// Runs on removal; clearing entity.Category sets its CategoryID to 0.
	/// </summary>
	private void Expense_Detach(Expense entity)
	{
		this.SendPropertyChanging();
		entity.Category = null;
	}
}

/// <summary>
/// Expense row: an amount tied to one User and one Category by UserID and CategoryID, with created
/// and modified timestamps that nothing here fills in.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="main.Expense")]
public class Expense : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private float _amount;

	private int _categoryID;

	private System.DateTime _created;

	private int _id;

	private System.DateTime _modified;

	private int _userID;

	#pragma warning disable 0169
    private EntityRef<User> _user = default(EntityRef<User>);
	
	private EntityRef<Category> _category = default(EntityRef<Category>);
	
#pragma warning restore 0169

	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

	/// <summary>
	/// Unlike Category and User, Expense owns no EntitySet, so the constructor has nothing to
	/// build.
	/// </summary>
	public Expense()
	{
	}

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_amount", Name="Amount", DbType="float", AutoSync=AutoSync.Never, CanBeNull=false)]
	public float Amount
	{
		get
		{
			return this._amount;
		}
		set
		{
			if ((this._amount != value))
			{
				this.SendPropertyChanging();
				this._amount = value;
				this.SendPropertyChanged("Amount");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_categoryID", Name="CategoryID", DbType="integer", AutoSync=AutoSync.Never, CanBeNull=false)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public int CategoryID
	{
		get
		{
			return this._categoryID;
		}
		set
		{
			if ((this._categoryID != value))
			{
				// Same rule as UserID: throws once Category is loaded or assigned, so reassign
				// through Category instead.
				if (this._category.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.SendPropertyChanging();
				this._categoryID = value;
				this.SendPropertyChanged("CategoryID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_created", Name="Created", DbType="datetime", AutoSync=AutoSync.Never, CanBeNull=false)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public System.DateTime Created
	{
		get
		{
			return this._created;
		}
		set
		{
			if ((this._created != value))
			{
				this.SendPropertyChanging();
				this._created = value;
				this.SendPropertyChanged("Created");
			}
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", Name="ID", DbType="integer", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
	public int ID
	{
		get
		{
			return this._id;
		}
		set
		{
			if ((this._id != value))
			{
				this.SendPropertyChanging();
				this._id = value;
				this.SendPropertyChanged("ID");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modified", Name="Modified", DbType="datetime", AutoSync=AutoSync.Never, CanBeNull=false)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public System.DateTime Modified
	{
		get
		{
			return this._modified;
		}
		set
		{
			if ((this._modified != value))
			{
				this.SendPropertyChanging();
				this._modified = value;
				this.SendPropertyChanged("Modified");
			}
		}
	}

	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userID", Name="UserID", DbType="integer", AutoSync=AutoSync.Never, CanBeNull=false)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public int UserID
	{
		get
		{
			return this._userID;
		}
		set
		{
			if ((this._userID != value))
			{
				// Throws once User is loaded or assigned; change the owner through User.
				if (this._user.HasLoadedOrAssignedValue)
				{
					throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
				}
				this.SendPropertyChanging();
				this._userID = value;
				this.SendPropertyChanged("UserID");
			}
		}
	}

	/// <summary>
	/// Mirrors Category.User: keeps User.Expense and UserID in step, and clearing it sets UserID to
	/// 0.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_user", OtherKey="ID", ThisKey="UserID", Name="fk_Expense_0", IsForeignKey=true)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public User User
	{
		get
		{
			return this._user.Entity;
		}
		set
		{
			User previousValue = this._user.Entity;
			if ((previousValue != value))
			{
				if ((previousValue != null))
				{
					this._user.Entity = null;
					previousValue.Expense.Remove(this);
				}
				this._user.Entity = value;
				if ((value != null))
				{
					value.Expense.Add(this);
					this._userID = value.ID;
				}
				else
				{
					this._userID = default(int);
				}
			}
		}
	}

	/// <summary>
	/// Example: moving from category 2 to category 4 removes this expense from 2's set, adds it to
	/// 4's set and sets CategoryID to 4.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_category", OtherKey="ID", ThisKey="CategoryID", Name="fk_Expense_1", IsForeignKey=true)]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public Category Category
	{
		get
		{
			return this._category.Entity;
		}
		set
		{
			Category previousValue = this._category.Entity;
			if ((previousValue != value))
			{
				if ((previousValue != null))
				{
					// Cleared before Remove so the category's detach callback sees a null
					// reference and returns without recursing.
					this._category.Entity = null;
					previousValue.Expense.Remove(this);
				}
				// Set before Add so the attach callback finds the same category and stops at the
				// equality check.
				this._category.Entity = value;
				if ((value != null))
				{
					value.Expense.Add(this);
					this._categoryID = value.ID;
				}
				else
				{
					this._categoryID = default(int);
				}
			}
		}
	}

	public event PropertyChangingEventHandler PropertyChanging;

	public event PropertyChangedEventHandler PropertyChanged;

	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}

	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

/// <summary>
/// User row: login name and password columns plus the categories and expenses it owns.
/// </summary>
[global::System.Data.Linq.Mapping.TableAttribute(Name="main.User")]
public class User : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	private System.DateTime _created;

	private int _id;

	private System.DateTime _modified;

	private string _password;

	private string _username;

	/// <summary>
	/// Both sets are built in the constructor with callbacks that point each child's User back at
	/// this row.
	/// </summary>
	private EntitySet<Category> _category;

	private EntitySet<Expense> _expense;

	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

	public User()
	{
		this._category = new EntitySet<Category>(new Action<Category>(this.Category_Attach), new Action<Category>(this.Category_Detach));
		this._expense = new EntitySet<Expense>(new Action<Expense>(this.Expense_Attach), new Action<Expense>(this.Expense_Detach));
	}

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_created", Name="Created", DbType="datetime", AutoSync=AutoSync.Never, CanBeNull=false)]
	public System.DateTime Created
	{
		get
		{
			return this._created;
		}
		set
		{
			if ((this._created != value))
			{
				this.SendPropertyChanging();
				this._created = value;
				this.SendPropertyChanged("Created");
			}
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", Name="ID", DbType="integer", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
	public int ID
	{
		get
		{
			return this._id;
		}
		set
		{
			if ((this._id != value))
			{
				this.SendPropertyChanging();
				this._id = value;
				this.SendPropertyChanged("ID");
			}
		}
	}

	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modified", Name="Modified", DbType="datetime", AutoSync=AutoSync.Never, CanBeNull=false)]
	public System.DateTime Modified
	{
		get
		{
			return this._modified;
		}
		set
		{
			if ((this._modified != value))
			{
				this.SendPropertyChanging();
				this._modified = value;
				this.SendPropertyChanged("Modified");
			}
		}
	}

	/// <summary>
	/// The setter checks neither length nor null; the nvarchar(50), non-null mapping is the only
	/// limit declared here.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_password", Name="Password", DbType="nvarchar(50)", AutoSync=AutoSync.Never, CanBeNull=false)]
	public string Password
	{
		get
		{
			return this._password;
		}
		set
		{
			if ((this._password != value))
			{
				this.SendPropertyChanging();
				this._password = value;
				this.SendPropertyChanged("Password");
			}
		}
	}

	/// <summary>
	/// Same mapping limits as Password, with no check in the setter.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_username", Name="Username", DbType="nvarchar(50)", AutoSync=AutoSync.Never, CanBeNull=false)]
	public string Username
	{
		get
		{
			return this._username;
		}
		set
		{
			if ((this._username != value))
			{
				this.SendPropertyChanging();
				this._username = value;
				this.SendPropertyChanged("Username");
			}
		}
	}

	/// <summary>
	/// Rows of main.Category whose UserID equals this ID.
	/// </summary>
	[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_category", OtherKey="UserID", ThisKey="ID", Name="fk_Category_0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public EntitySet<Category> Category
	{
		get
		{
			return this._category;
		}
		set
		{
			this._category = value;
		}
	}

	/// <summary>
	/// Rows of main.Expense whose UserID equals this ID; an expense appears here and in its
	/// category's set at once.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_expense", OtherKey="UserID", ThisKey="ID", Name="fk_Expense_0")]
	public EntitySet<Expense> Expense
	{
		get
		{
			return this._expense;
		}
		set
		{
			this._expense = value;
		}
	}

	public event PropertyChangingEventHandler PropertyChanging;

	public event PropertyChangedEventHandler PropertyChanged;

	protected virtual void SendPropertyChanging()
	{
		if ((this.PropertyChanging != null))
		{
			this.PropertyChanging(this, emptyChangingEventArgs);
		}
	}

	protected virtual void SendPropertyChanged(String propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	/// <summary>
	/// Runs when a category is added to this user's set. Assigning entity.User moves it off any
	/// previous user and copies this ID into its UserID.
	/// </summary>
	private void Category_Attach(Category entity)
	{
		this.SendPropertyChanging();
		entity.User = this;
	}

	/// <summary>
	/// Clearing entity.User on removal sets that category's UserID to 0.
	/// </summary>
	private void Category_Detach(Category entity)
	{
		this.SendPropertyChanging();
		entity.User = null;
	}

	/// <summary>
	/// The same attach and detach pattern applies to expenses, keeping Expense.User and its UserID
	/// in step.
	/// </summary>
	private void Expense_Attach(Expense entity)
	{
		this.SendPropertyChanging();
		entity.User = this;
	}

	private void Expense_Detach(Expense entity)
	{
		this.SendPropertyChanging();
		entity.User = null;
	}
}

#pragma warning restore 1591
