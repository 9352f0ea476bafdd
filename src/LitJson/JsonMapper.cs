/*
 * Supporting types for JSON mapping: parse-context conditions, untyped internal and typed public
 * exporter and importer delegates, a wrapper factory, and per-member reflection metadata. The
 * metadata records the member info, whether it is a field, and its type.
 */
using System;

namespace LitJson {
    internal enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }

    internal delegate void ExporterFunc (object obj, JsonWriter writer);
    public delegate void ExporterFunc<T> (T obj, JsonWriter writer);

    internal delegate object ImporterFunc (object input);
    public delegate TValue ImporterFunc<TJson, TValue> (TJson input);

    public delegate IJsonWrapper WrapperFactory ();

    internal struct PropertyMetadata {
            public System.Reflection.MemberInfo Info;
            public bool                         IsField;
            public Type                         Type;
    }
}
