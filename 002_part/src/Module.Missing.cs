// The managed members of Module that the decompiled file calls but does not hold: the resource-item
// builders and CollectResources over the host's item API, and the ATL and C++ library helpers.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;

internal unsafe partial class Module
{
    // Item types: the host numbers bitmaps 3203 and icons 3205; the other kinds take the free numbers.
    internal const int ResTypeString = 3200, ResTypeBinary = 3201, ResTypeList = 3202, ResTypeObject = 3204;

    public static unsafe CResItem* AddStringResourceItem(CNetResFileParser* nrfp, string key, object value, int lang)
    {
        CResItem* item = NewResItem(key, ResTypeString, lang);
        SetStringProperty(item, "Text", (string)value, lang);
        return item;
    }

    public static unsafe CResItem* AddBitmapResourceItem(CNetResFileParser* nrfp, int type, string key, object value, int lang)
    {
        // A bitmap is kept as PNG data, an icon in its own format; the size goes with it.
        MemoryStream stream = new MemoryStream();
        Size size;
        if (value is Icon icon)
        {
            icon.Save(stream);
            size = icon.Size;
        }
        else
        {
            ((Bitmap)value).Save(stream, ImageFormat.Png);
            size = ((Bitmap)value).Size;
        }
        CResItem* item = NewResItem(key, type, lang);
        SetBinaryProperty(item, "Data", stream.ToArray(), lang);
        SetIntProperty(item, "Width", size.Width, lang);
        SetIntProperty(item, "Height", size.Height, lang);
        return item;
    }

    public static unsafe CResItem* AddBinaryResourceItem(CNetResFileParser* nrfp, string key, object value, int lang)
    {
        CResItem* item = NewResItem(key, ResTypeBinary, lang);
        SetBinaryProperty(item, "Data", (byte[])value, lang);
        return item;
    }

    public static unsafe CResItem* AddListResourceItem(CNetResFileParser* nrfp, string key, object value, int lang)
    {
        // Each element is a child named by its index; elements that make no item are left out.
        CResItem* item = NewResItem(key, ResTypeList, lang);
        IList list = (IList)value;
        for (int i = 0; i < list.Count; i++)
        {
            CResItem* child = MakeResourceItem(nrfp, i.ToString(), list[i], lang);
            if (child != null)
                AddChild(item, child);
        }
        return item;
    }

    public static unsafe CResItem* AddObjectResourceItem(CNetResFileParser* nrfp, string key, object value, int lang)
    {
        // A value that its converter writes as text (Point, Size, Font, an enum) is kept as that
        // text; any other object keeps its localizable properties as children.
        CResItem* item = NewResItem(key, ResTypeObject, lang);
        TypeConverter cvt = TypeDescriptor.GetConverter(value);
        if (cvt.CanConvertFrom(typeof(string)) && cvt.CanConvertTo(typeof(string)))
        {
            SetStringProperty(item, "Text", cvt.ConvertToInvariantString(value), lang);
            return item;
        }
        foreach (DictionaryEntry entry in GetObjectProperties(value))
        {
            CResItem* child = MakeResourceItem(nrfp, (string)entry.Key, entry.Value, lang);
            if (child != null)
                AddChild(item, child);
        }
        return item;
    }

    public static unsafe Hashtable CollectResources(CResourceParser* parser, CResItem* pItem, CreateLocalizedTempFile* tmp)
    {
        // The source file gives every original resource; the children of pItem give the translations.
        Hashtable table;
        using (ResourceReader reader = new ResourceReader(new string(GetChars((ATL.CSimpleStringT*)GetResSourcePath(GetTheSource(tmp), true)))))
            table = ReadResources(reader);

        Hashtable trans = new Hashtable();
        foreach (CResItem* child in GetChildItems(pItem))
        {
            string key = GetItemText(child);
            object value = TranslatedValue(child, table[key]);
            if (value != null)
                trans[key] = value;
        }
        ComplementTranslations(table, trans);
        return table;
    }

    // The value an item stands for. Strings and converter texts come from its Text property; objects
    // and lists are the originals with their children applied. Bitmaps and binary data give null, so
    // the originals stay.
    static unsafe object TranslatedValue(CResItem* item, object original)
    {
        int type = GetResType(item);
        ATL.CStringT text;
        if (type == ResTypeString || (type == ResTypeObject && original != null && !HasChildren(item)))
        {
            if (!ReadStringProperty(item, "Text", &text))
                return null;
            object value = type == ResTypeString ? new string(GetChars((ATL.CSimpleStringT*)&text)) : CreateSizeableType(original.GetType(), &text);
            ReleaseString(&text);
            return value;
        }
        if ((type != ResTypeObject && type != ResTypeList) || original == null)
            return null;

        foreach (CResItem* child in GetChildItems(item))
        {
            string name = GetItemText(child);
            if (type == ResTypeList)
            {
                IList list = (IList)original;
                if (!int.TryParse(name, out int index) || index >= list.Count)
                    continue;
                object value = TranslatedValue(child, list[index]);
                if (value != null && !ReferenceEquals(value, list[index]))
                    list[index] = value;
            }
            else
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(original)[name];
                object value = prop == null ? null : TranslatedValue(child, prop.GetValue(original));
                if (value != null && !prop.IsReadOnly)
                    prop.SetValue(original, value);
            }
        }
        return original;
    }

    static unsafe CResItem* NewResItem(string key, int type, int lang)
    {
        CResItem* item = ConstructResItem((CResItem*)@new((uint)sizeof(CResItem)));
        ATL.CStringT name;
        fixed (char* chars = key)
            ToUnifiedFmt(&name, chars);
        SetItemName(item, &name);
        ReleaseString(&name);
        SetResType(item, type);
        SetLanguage(item, lang);
        return item;
    }

    static unsafe string GetItemText(CResItem* item)
    {
        ATL.CStringT name, text;
        GetItemName(item, &name);
        StrFromUnified(&text, GetChars((ATL.CSimpleStringT*)&name));
        ReleaseString(&name);
        string result = new string(GetChars((ATL.CSimpleStringT*)&text));
        ReleaseString(&text);
        return result;
    }

    static unsafe CResItem*[] GetChildItems(CResItem* item)
    {
        std.ResItemVector* children = GetChildren(item);
        std.ResItemVector.const_iterator it, end;
        ChildrenBegin(children, &it);
        ChildrenEnd(children, &end);
        CResItem*[] items = new CResItem*[end._Ptr - it._Ptr];
        for (int i = 0; IteratorNotEqual(&it, &end); it._Ptr++)
            items[i++] = *DereferenceIterator(&it);
        return items;
    }

    // Props are built on the stack; SetProperty keeps its own copy.
    static unsafe void SetNamedProperty(CResItem* item, string name, CProp* prop, int lang)
    {
        CPropName propName;
        fixed (char* chars = name)
            ConstructPropName(&propName, chars);
        SetProperty(item, &propName, prop, lang);
        DestroyPropName(&propName);
    }

    static unsafe void SetStringProperty(CResItem* item, string name, string value, int lang)
    {
        ATL.CStringT text;
        fixed (char* chars = value)
            ToUnifiedFmt(&text, chars);
        CStrProp prop;
        ConstructStrProp(&prop, &text);
        ReleaseString(&text);
        SetNamedProperty(item, name, (CProp*)&prop, lang);
        DestroyStrProp(&prop);
    }

    static unsafe void SetIntProperty(CResItem* item, string name, int value, int lang)
    {
        CIntProp prop;
        ConstructIntProp(&prop, value);
        SetNamedProperty(item, name, (CProp*)&prop, lang);
        DestroyIntProp(&prop);
    }

    static unsafe void SetBinaryProperty(CResItem* item, string name, byte[] value, int lang)
    {
        std.ByteVector data = default(std.ByteVector);
        ResizeByteVector(&data, (uint)value.Length);
        if (value.Length != 0)
            Marshal.Copy(value, 0, (IntPtr)(*(int*)((byte*)&data + 4)), value.Length);
        CBinaryProp prop;
        ConstructBinaryProp(&prop, &data);
        SetNamedProperty(item, name, (CProp*)&prop, lang);
        DestroyBinaryProp(&prop);
        TidyByteVector(&data);
    }

    static unsafe bool ReadStringProperty(CResItem* item, string name, ATL.CStringT* result)
    {
        CPropName propName;
        fixed (char* chars = name)
            ConstructPropName(&propName, chars);
        CProp* prop = GetProperty(item, &propName, 0);
        DestroyPropName(&propName);
        if (prop == null)
            return false;
        StrFromUnified(result, GetChars((ATL.CSimpleStringT*)GetStringValue((s*)prop)));
        return true;
    }

    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
            throw new OutOfMemoryException();
        throw new COMException(null, hr);
    }

    // IAtlStringMgr is reached through its vtable: Allocate, Free, Reallocate, GetNilString, Clone.
    static unsafe void* StringMgrMethod(void* mgr, int slot)
    {
        return (void*)*(int*)(*(int*)mgr + slot * 4);
    }

    static unsafe void* CloneStringMgr(void* mgr)
    {
        return ((delegate* unmanaged[Thiscall]<void*, void*>)StringMgrMethod(mgr, 4))(mgr);
    }

    static unsafe ATL.CStringData* AllocateStringData(void* mgr, int nLength)
    {
        ATL.CStringData* data = ((delegate* unmanaged[Thiscall]<void*, int, int, ATL.CStringData*>)StringMgrMethod(mgr, 0))(mgr, nLength, 2);
        if (data == null)
            ThrowOutOfMemory();
        return data;
    }

    public static unsafe ATL.CStringData* CloneStringData(ATL.CStringData* data)
    {
        // An unlocked buffer (reference count not negative) of the same manager is shared; any other
        // is copied with its terminating zero.
        void* mgr = (void*)*(int*)data;
        void* newMgr = CloneStringMgr(mgr);
        if (*(int*)((byte*)data + 12) >= 0 && newMgr == mgr)
        {
            InterlockedIncrement((int*)((byte*)data + 12));
            return data;
        }
        int length = *(int*)((byte*)data + 4);
        ATL.CStringData* copy = AllocateStringData(newMgr, length);
        *(int*)((byte*)copy + 4) = length;
        memmove((byte*)copy + 16, (byte*)data + 16, (uint)(length + 1) * 2u);
        return copy;
    }

    public static unsafe void ReleaseStringData(ATL.CStringData* data)
    {
        if (InterlockedDecrement((int*)((byte*)data + 12)) <= 0)
        {
            void* mgr = (void*)*(int*)data;
            ((delegate* unmanaged[Thiscall]<void*, ATL.CStringData*, void>)StringMgrMethod(mgr, 1))(mgr, data);
        }
    }

    public static unsafe void ReleaseString(ATL.CStringT* str)
    {
        ReleaseStringData((ATL.CStringData*)(*(int*)str - 16));
    }

    public static unsafe void ForkString(ATL.CSimpleStringT* str, int nLength)
    {
        // The private copy keeps the old length and as many characters as fit, plus the zero.
        ATL.CStringData* old = (ATL.CStringData*)(*(int*)str - 16);
        int oldLength = *(int*)((byte*)old + 4);
        ATL.CStringData* data = AllocateStringData(CloneStringMgr((void*)*(int*)old), nLength);
        int count = (oldLength < nLength ? oldLength : nLength) + 1;
        memmove((byte*)data + 16, (byte*)old + 16, (uint)count * 2u);
        *(int*)((byte*)data + 4) = oldLength;
        ReleaseStringData(old);
        *(int*)str = (int)((byte*)data + 16);
    }

    public static unsafe void ReallocateString(ATL.CSimpleStringT* str, int nLength)
    {
        ATL.CStringData* old = (ATL.CStringData*)(*(int*)str - 16);
        if (*(int*)((byte*)old + 8) >= nLength || nLength <= 0)
            ThrowOutOfMemory();
        void* mgr = (void*)*(int*)old;
        ATL.CStringData* data = ((delegate* unmanaged[Thiscall]<void*, ATL.CStringData*, int, int, ATL.CStringData*>)StringMgrMethod(mgr, 2))(mgr, old, nLength, 2);
        if (data == null)
            ThrowOutOfMemory();
        *(int*)str = (int)((byte*)data + 16);
    }

    public static unsafe void ResizeByteVector(std.ByteVector* _Vec, uint _Newsize, byte _Val)
    {
        // A larger size fills the new tail with _Val, growing the buffer by half its capacity or to
        // the new size; a smaller one drops the tail.
        uint size = ByteVectorSize(_Vec);
        int first = *(int*)((byte*)_Vec + 4);
        if (_Newsize > size)
        {
            uint capacity = first == 0 ? 0u : (uint)(*(int*)((byte*)_Vec + 12) - first);
            if (capacity < _Newsize)
            {
                uint grown = capacity + capacity / 2u < _Newsize ? _Newsize : capacity + capacity / 2u;
                byte* buffer = (byte*)@new(grown);
                UninitializedCopyBytes(_Vec, (byte*)first, (byte*)first + size, buffer);
                if (first != 0)
                    delete((void*)first);
                first = (int)buffer;
                *(int*)((byte*)_Vec + 4) = first;
                *(int*)((byte*)_Vec + 12) = first + (int)grown;
            }
            FillBytes(_Vec, (byte*)first + size, _Newsize - size, &_Val);
        }
        *(int*)((byte*)_Vec + 8) = first + (int)_Newsize;
    }

    public static unsafe void DestroyNodeValue(std.eo._Node* _Pnode)
    {
        // The node's value, a CString, sits at offset 12 after the three links.
        ReleaseString((ATL.CStringT*)((byte*)_Pnode + 12));
    }

    public static unsafe byte* CopyIteratorRangeImpl(std.ByteVector.const_iterator _First, std.ByteVector.const_iterator _Last, byte* _Dest, std.ByteAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First._Ptr != _Last._Ptr; _First._Ptr++, _Dest++)
            *_Dest = *_First._Ptr;
        return _Dest;
    }

    public static unsafe void DestroyPropItem(CCfgHolder.CPropItem* item)
    {
        // A prop item starts with its name; the rest needs no destruction.
        ReleaseString((ATL.CStringT*)item);
    }
}
