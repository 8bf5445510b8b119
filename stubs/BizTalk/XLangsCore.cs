// Stand-in for BizTalk Server: Microsoft.XLANGs.Core, the XLANG engine that compiled orchestrations run on.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Description;
using Microsoft.XLANGs.BaseTypes;

namespace Microsoft.XLANGs.Core
{
    [Flags]
    public enum StopConditions
    {
        Completed = 0, Paused = 1, Blocked = 2, InBreakpoint = 4, OutgoingRqst = 8, Initialized = 16
    }

    [Flags]
    public enum ActivityFlags { None = 0 }

    public class UserVariableAttribute : Attribute
    {
        public UserVariableAttribute(string name) { }
    }

    public interface IServiceProxy { }

    public interface IStateManager
    {
        object TrackDataStream { get; }
    }

    public static class HashHelper
    {
        static Guid Hash(string text)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        public static Guid HashServiceType(Type type) { return Hash(type.FullName); }

        public static Guid HashPort(Type type, string port) { return Hash(type.FullName + "/" + port); }
    }

    /// <summary>An operation of a port type: its name, whether it is one-way or request-response, its messages.</summary>
    public class OperationInfo
    {
        public OperationInfo(string name, OperationFlow flow, Type portType, Type requestType, Type responseType, Type[] faultTypes, string[] faultNames)
        {
            Name = name;
            Flow = flow;
            RequestType = requestType;
        }

        public string Name { get; private set; }
        public OperationFlow Flow { get; private set; }
        public Type RequestType { get; private set; }
    }

    /// <summary>A logical port of a service: its operations, its field, and whether the service implements or uses it.</summary>
    public class PortInfo
    {
        public PortInfo(OperationInfo[] operations, FieldInfo field, Polarity polarity, bool isWebPort, Guid id, object correlations)
        {
            Operations = operations;
            Field = field;
            Polarity = polarity;
        }

        public OperationInfo[] Operations { get; private set; }
        public FieldInfo Field { get; private set; }
        public Polarity Polarity { get; private set; }
        public string Name { get { return Field.Name; } }
    }

    public class CorrelationType { }

    public class Correlation { }

    public abstract class PredicateBase
    {
        public enum Operators { Equals, NotEquals, LessThan, LessThanEqual, GreaterThan, GreaterThanEqual, Exists }
    }

    /// <summary>A predicate on a message property: property, operator, value.</summary>
    public class FullySpecifiedPredicate : PredicateBase
    {
        public FullySpecifiedPredicate(PropertyBase property, Operators op, object value)
        {
            Property = property;
            Operator = op;
            Value = value;
        }

        public PropertyBase Property { get; private set; }
        public Operators Operator { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>Predicates that all must hold (the groups of a subscription are or-ed).</summary>
    public class PredicateGroup : List<PredicateBase>
    {
        public PredicateGroup(int count) : base(count) { }
    }
}
