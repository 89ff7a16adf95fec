/*
 * Holds seven string fields of one feed entry and turns them into a Newtonsoft JObject. GetJson
 * creates an empty object and adds one property per field, in declaration order. Each property
 * name is not written in the code: it is fetched from Resources2.StringTable by a fixed numeric
 * id. Each value is the field's string converted to a JToken. The object's layout therefore
 * depends on the strings that table returns, not on the C# property names.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;

namespace SolteTro.LR;

/// <summary>
/// Serializable lets the seven private backing fields be copied by binary or other formatter
/// serialization; GetJson is a separate, explicit JSON path.
/// </summary>
[Serializable]
public class FeedItem
{
    // Fields
    private string _jykId;
    private string _bisId;
    private string _userId;
    private string _title;
    private string _image;
    private string _subTitle;
    private string _linkPlatform;

    // Properties

    public string JykId
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _jykId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => _jykId = value;
    }

    public string bisid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _bisId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => _bisId = value;
    }

    public string userid
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _userId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => _userId = value;
    }

    public string title
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _title;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => _title = value;
    }

    public string image
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _image;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => _image = value;
    }

    public string sub_title
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _subTitle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => _subTitle = value;
    }

    public string link_platform
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _linkPlatform;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => _linkPlatform = value;
    }

    // Constructors

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FeedItem()
    {
    }

    // Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    public JObject GetJson()
    {
        // A new object is built on every call, so later changes to the fields do not affect an
        // object already returned.
        JObject json_packet = new JObject();

        // JObject.Add throws ArgumentException if a name is already present, so the seven names
        // from the table must differ from one another.
        AddProperty(json_packet, GetResourceObject(644464), ToJToken(JykId));
        AddProperty(json_packet, GetResourceObject(644480), ToJToken(bisid));
        AddProperty(json_packet, GetResourceObject(262888), ToJToken(userid));
        AddProperty(json_packet, GetResourceObject(16766), ToJToken(title));
        AddProperty(json_packet, GetResourceObject(158566), ToJToken(image));
        AddProperty(json_packet, GetResourceObject(245570), ToJToken(sub_title));
        AddProperty(json_packet, GetResourceObject(245592), ToJToken(link_platform));

        return json_packet;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceObject(int id)
    {
        // The returned object is cast to string by AddProperty, so the table must yield a string
        // for each id used here.
        return Resources2.StringTable.GetString(id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ToJToken(object value)
    {
        // The string-to-JToken conversion wraps the value in a JValue, so a null field becomes a
        // JSON null rather than being left out.
        return (JToken)(string)value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddProperty(object json, object name, object value) => ((JObject)json).Add(
        (string)name,
        (JToken)value
    );
}
