// The CRM's own record types, written from what the CRM screens and the database sync read and set.
// Every record is a row of the CRM's SQLite database (table = class name, see SQLiteDbContext) and travels
// as JSON in the sync; the sign of TokenTime carries the sync action (positive = keep, zero or less = delete).
using System;
using Newtonsoft.Json;

namespace CRM.Models
{
    /// <summary>Row key and sync version shared by every CRM record.</summary>
    public abstract class CRMEntityBase
    {
        public string ID { get; set; }
        public long TokenTime { get; set; }
        [JsonIgnore] public string Id { get => ID; set => ID = value; }
        /// <summary>The record as it is written to a backup file.</summary>
        public CRMEntityBase GetEntity() => this;
    }

    public enum DataOperationType { Create, Update, Delete, View }

    /// <summary>What an editor screen is doing: showing a record, adding one or editing it.</summary>
    public enum DataStatus { Browser, Add, Edit }

    /// <summary>How a record written through a lookup-list cache is sent by the sync.</summary>
    public enum SnycType { Insert, Update, Delete }

    /// <summary>The tables the sync knows; Sys_TableVersions names them with Global.TableNamePluralValue appended.</summary>
    public enum DataTableType
    {
        ClientInFo, SourceInFo, CategoryInFo, TaskConfig, TaskDoTypeInFo, MediaFileConfig, UserConfig,
        FuncPermissionConfig, ContactInFo, ExtendItemConfig, ExtendItemInFo, ClientLabelConfig, ClientLabelInFo,
        ClientAuthorizeInFo, NewsInFo, ResponseMessageConfig
    }

    public enum MediaFileConfigType { Default, ClientInFo, TaskConfig }

    public enum ExtendDataType { Client, Task, Contact }

    public partial class ClientInFo : CRMEntityBase
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Card { get; set; }
        public int Sex { get; set; }
        public int Status { get; set; }
        public string PersonInChargeID { get; set; }
        public string PersonInChargeName { get; set; }
        public string SourceID { get; set; }
        public string CategoryID { get; set; }
        public string Phone { get; set; }
        public string QQ { get; set; }
        public string WeiXin { get; set; }
        public string WeiXinTokenCode { get; set; }
        public string OtherContacts { get; set; }
        public string Address { get; set; }
        public string BaiduLingYinUrl { get; set; }
        public string Comment { get; set; }
        public string KeyWord { get; set; }
        public string SourceUrl { get; set; }
        public string AuthorizeUsers { get; set; }
        public string Company { get; set; }
        public string CResName { get; set; }
        public string CRespName { get; set; }
        public string CreTel { get; set; }
        public string CreTel2 { get; set; }
        public string CNum { get; set; }
        public string AreaId { get; set; }
        public string DtsAssignEmpid { get; set; }
        public string DtsResourceID { get; set; }
        public string ClientCate { get; set; }
        public string ClientSubCate { get; set; }
        public string C1 { get; set; }
        public string C2 { get; set; }
        public string C3 { get; set; }
        public string C4 { get; set; }
        public string C5 { get; set; }
        public string C6 { get; set; }
        public string C7 { get; set; }
        public string C8 { get; set; }
        public string C9 { get; set; }
        public string imaccount1 { get; set; }
        public string imaccount2 { get; set; }
        public DateTime DtsCallFirstDate { get; set; }
        public DateTime DtsCallLastDate { get; set; }
        public string isCheckIn { get; set; }
        public long uptime { get; set; }
        public string CreateUserID { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
        public string UpdateUserID { get; set; }
        public string UpdateUserName { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    public partial class CategoryInFo : CRMEntityBase
    {
        public string Title { get; set; }
        public string Comment { get; set; }
        public string ColorValue { get; set; }
        public string ProhibitUser { get; set; }
        public bool Status { get; set; }
        public string CreateUserID { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
        [JsonIgnore] public string Name { get => Title; set => Title = value; }
    }

    public partial class SourceInFo : CRMEntityBase
    {
        public string Title { get; set; }
        public string Comment { get; set; }
        public bool Status { get; set; }
        public string CreateUserID { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public partial class TaskConfig : CRMEntityBase
    {
        public string ClientName { get; set; }
        public string TaskContent { get; set; }
        public string TaskDoType { get; set; }
        public string TaskTimeValue { get; set; }
        public DateTime PlanTime { get; set; }
        public int RowIndex { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public partial class TaskDoTypeInFo : CRMEntityBase
    {
        public string Title { get; set; }
        public string Comment { get; set; }
        public bool IsVoucher { get; set; }
        public int TaskTypeVoucherType { get; set; }
        public bool TaskTypeStatus { get; set; }
        public string CreateUserID { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
        [JsonIgnore] public string TaskTypeName { get => Title; set => Title = value; }
        [JsonIgnore] public string DTypeName { get => Title; set => Title = value; }
        [JsonIgnore] public string TaskTypeComment { get => Comment; set => Comment = value; }
        [JsonIgnore] public string DTypeId { get => ID; set => ID = value; }
        [JsonIgnore] public string CreateUserId { get => CreateUserID; set => CreateUserID = value; }
    }

    public partial class MediaFileConfig : CRMEntityBase
    {
        public string DataCode { get; set; }
        public MediaFileConfigType DataCategory { get; set; }
        public string FileName { get; set; }
        public long updated_time { get; set; }
    }

    public class UserConfig : CRMEntityBase
    {
        public string UserID { get; set; }
        public string ConfigValue { get; set; }
    }

    public class ContactInFo : CRMEntityBase
    {
        /// <summary>Whether the contact is in use (the task editor lists only those).</summary>
        public bool Status { get; set; } = true;
        public string ClientID { get; set; }
        public string ClientName { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string QQ { get; set; }
        public string WeiXin { get; set; }
        public string Comment { get; set; }
    }

    public class ExtendItemConfig : CRMEntityBase
    {
        public string ConfigTitle { get; set; }
        public ExtendDataType ExtendItemDataType { get; set; }
        public string DefaultContent { get; set; }
        public bool IsOnly { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
        [JsonIgnore] public string ConfigId { get => ID; set => ID = value; }
        [JsonIgnore] public string Title { get => ConfigTitle; set => ConfigTitle = value; }
        [JsonIgnore] public ExtendDataType DataType { get => ExtendItemDataType; set => ExtendItemDataType = value; }
    }

    /// <summary>A value of an extend item for one record (table ExtendItemInFoModel, as the item list's SQL names it).</summary>
    [System.ComponentModel.Description("ExtendItemInFoModel")]
    public class ExtendItemInFo : CRMEntityBase
    {
        public string ItemSysCode { get; set; }
        public string RelationCode { get; set; }
        public string ItemValue { get; set; }
    }

    public class ClientLabelConfig : CRMEntityBase
    {
        public string Title { get; set; }
        public string Comment { get; set; }
        public string ColorValue { get; set; }
        public bool Status { get; set; }
        /// <summary>The label's place in the list.</summary>
        public int NumberValue { get; set; }
        public string CreateUserID { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public class ClientLabelInFo : CRMEntityBase
    {
        public string ClientID { get; set; }
        public string LabelID { get; set; }
        public string Comment { get; set; }
        public string CreateUserID { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateTime { get; set; }
        [JsonIgnore] public string ClientId { get => ClientID; set => ClientID = value; }
        [JsonIgnore] public string LabelId { get => LabelID; set => LabelID = value; }
        [JsonIgnore] public string CreateUserId { get => CreateUserID; set => CreateUserID = value; }
        /// <summary>The label's configuration, looked up in the label cache by LabelID.</summary>
        [JsonIgnore] public ClientLabelConfig LabelConfig => CRM.Manage.DataManage.CacheDataMange.ClientLabelConfigManageModel.GetByID(LabelID);
    }

    public class ClientAuthorizeInFo : CRMEntityBase
    {
        public string ClientID { get; set; }
        public string UserID { get; set; }
    }
}
