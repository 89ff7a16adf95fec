// The CRM database context and the lookup-list caches the CRM screens read, written from their callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CRM.Models;
using CRM.SQLiteDataHelper;

namespace CRM.Manage.DataManage
{
    /// <summary>The CRM's own SQLite database: one table model per record type.</summary>
    public partial class SQLiteCRMDbContext : SQLiteDataBase
    {
        /// <summary>The database file (in the user's documents unless set otherwise).</summary>
        public static string DataBaseFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SolteTro", "CRM", "CRM.db");

        public readonly DbSetModel<ClientInFo> ClientInFoModel;
        public readonly DbSetModel<SourceInFo> SourceInFoModel;
        public readonly DbSetModel<CategoryInFo> CategoryInFoModel;
        public readonly DbSetModel<TaskConfig> TaskConfigModel;
        public readonly DbSetModel<TaskDoTypeInFo> TaskDoTypeInFoModel;
        public readonly DbSetModel<MediaFileConfig> MediaFileConfigModel;
        public readonly DbSetModel<UserConfig> UserConfigModel;
        public readonly DbSetModel<ContactInFo> ContactInFoModel;
        public readonly DbSetModel<ExtendItemConfig> ExtendItemConfigModel;
        public readonly DbSetModel<ExtendItemInFo> ExtendItemInFoModel;
        public readonly DbSetModel<ClientLabelConfig> ClientLabelConfigModel;
        public readonly DbSetModel<ClientLabelInFo> ClientLabelInFoModel;
        public readonly DbSetModel<ClientAuthorizeInFo> ClientAuthorizeInFoModel;

        public SQLiteCRMDbContext() : base(DataBaseFile)
        {
            ClientInFoModel = new DbSetModel<ClientInFo>(this);
            SourceInFoModel = new DbSetModel<SourceInFo>(this);
            CategoryInFoModel = new DbSetModel<CategoryInFo>(this);
            TaskConfigModel = new DbSetModel<TaskConfig>(this);
            TaskDoTypeInFoModel = new DbSetModel<TaskDoTypeInFo>(this);
            MediaFileConfigModel = new DbSetModel<MediaFileConfig>(this);
            UserConfigModel = new DbSetModel<UserConfig>(this);
            ContactInFoModel = new DbSetModel<ContactInFo>(this);
            ExtendItemConfigModel = new DbSetModel<ExtendItemConfig>(this);
            ExtendItemInFoModel = new DbSetModel<ExtendItemInFo>(this);
            ClientLabelConfigModel = new DbSetModel<ClientLabelConfig>(this);
            ClientLabelInFoModel = new DbSetModel<ClientLabelInFo>(this);
            ClientAuthorizeInFoModel = new DbSetModel<ClientAuthorizeInFo>(this);
        }
    }

    public static class DataEntitysManage
    {
        /// <summary>A new context on each read: callers dispose it.</summary>
        public static SQLiteCRMDbContext CacheCRMBaseDbContext => new SQLiteCRMDbContext();
        public static ICacheDataManageBase<SourceInFo> CacheSourceInfo => CacheDataMange.SourceInFoManageModel;
        public static ICacheDataManageBase<ClientInFo> CacheClientInfo => CacheDataMange.ClientInFoManageModel;
    }

    /// <summary>A lookup list read from the CRM database.</summary>
    public interface ICacheDataManageBase<T>
    {
        T[] Cache { get; }
        List<T> Get();
        T GetByID(string id);
        /// <summary>The number of records the SQL condition (no WHERE) selects.</summary>
        int GetCount(string where);
        /// <summary>Writes the record for the sync to send.</summary>
        void Add(T item, SnycType type);
        void Remove(T item);
    }

    public partial class CacheDataManage<T> : ICacheDataManageBase<T> where T : CRMEntityBase, new()
    {
        private readonly Func<SQLiteCRMDbContext, DbSetModel<T>> table;
        public CacheDataManage(Func<SQLiteCRMDbContext, DbSetModel<T>> table) { this.table = table; }

        public T[] Cache => Get().ToArray();

        public List<T> Get()
        {
            using (var db = new SQLiteCRMDbContext()) return table(db).Get();
        }

        /// <summary>Reads the list again from the database.</summary>
        public List<T> GetCachedData() => Get();

        public int GetCount(string where)
        {
            using (var db = new SQLiteCRMDbContext()) return table(db).Count(where);
        }

        public void Add(T item, SnycType type) => Save(item, type == SnycType.Delete ? DataOperationType.Delete : DataOperationType.Update);

        public void Remove(T item) => Save(item, DataOperationType.Delete);

        public T GetByID(string id)
        {
            using (var db = new SQLiteCRMDbContext()) return table(db).GetByID(id);
        }

        /// <summary>Writes (Create/Update) or deletes the record for the sync to send; "true" when the database changed.</summary>
        public string Save(T item, DataOperationType operation)
        {
            using (var db = new SQLiteCRMDbContext())
            {
                item.TokenTime = 0;
                if (operation == DataOperationType.Delete) table(db).Remove(item); else table(db).Update(item);
                return (db.SaveChanges() > 0).ToString().ToLower();
            }
        }
    }

    public static class CacheDataMange
    {
        public static readonly CacheDataManage<CategoryInFo> CategoryInFoManageModel = new CacheDataManage<CategoryInFo>(db => db.CategoryInFoModel);
        public static readonly CacheDataManage<ClientInFo> ClientInFoManageModel = new CacheDataManage<ClientInFo>(db => db.ClientInFoModel);
        public static readonly CacheDataManage<SourceInFo> SourceInFoManageModel = new CacheDataManage<SourceInFo>(db => db.SourceInFoModel);
        public static readonly CacheDataManage<TaskDoTypeInFo> TaskDoTypeInFoManageModel = new CacheDataManage<TaskDoTypeInFo>(db => db.TaskDoTypeInFoModel);
        public static readonly CacheDataManage<ExtendItemConfig> ExtendItemConfigManageModel = new CacheDataManage<ExtendItemConfig>(db => db.ExtendItemConfigModel);
        public static readonly CacheDataManage<ClientLabelConfig> ClientLabelConfigManageModel = new CacheDataManage<ClientLabelConfig>(db => db.ClientLabelConfigModel);

        public static SQLiteCRMDbContext GetCacheCrmBaseDbContext() => new SQLiteCRMDbContext();
    }
}
