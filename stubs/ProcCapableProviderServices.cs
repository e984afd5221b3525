/*
 * EF6 provider services that hand manifests, database creation and ordinary commands to the SQLite
 * provider's Instance, fetched once by reflection. Each function-import tree instead becomes a
 * ProcCommand template, and every CreateCommand hands out a fresh copy with copied parameters.
 * ProcCommand and ProcParameter only hold settings and values, unlike a provider command that
 * talks to a database.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;

namespace Stubs
{
    /// Part of the DB2 stand-in: DB2 for i runs this site's stored procedures, SQLite has none.
    /// EF6 provider services that wrap the real SQLite provider (System.Data.SQLite.EF6) and only take over
    /// function-import (stored procedure) commands: SQLiteCommand refuses CommandType.StoredProcedure and
    /// SQLiteParameter refuses any Direction but Input, so EF could neither build nor return OUTPUT params.
    /// Register in Web.config for BOTH invariant names:
    ///   <provider invariantName="System.Data.SQLite.EF6" type="Stubs.ProcCapableProviderServices, Stubs" />
    ///   <provider invariantName="System.Data.SQLite"     type="Stubs.ProcCapableProviderServices, Stubs" />
    public sealed class ProcCapableProviderServices : DbProviderServices
    {
        public static readonly ProcCapableProviderServices Instance = new ProcCapableProviderServices();

        // Not through SQLiteProviderFactory's GetService: in System.Data.SQLite.EF6 1.0.115.5 that calls a member
        // that System.Data.SQLite 1.0.111 lacks (MissingMethodException).
        static readonly Lazy<DbProviderServices> inner = new Lazy<DbProviderServices>(() =>
        {
            var type = Type.GetType("System.Data.SQLite.EF6.SQLiteProviderServices, System.Data.SQLite.EF6", true);
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            var f = type.GetField("Instance", flags);
            return (DbProviderServices)(f != null ? f.GetValue(null) : type.GetProperty("Instance", flags).GetValue(null, null));
        });
        static DbProviderServices Inner { get { return inner.Value; } }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            var ft = tree as DbFunctionCommandTree;
            if (ft == null) return Inner.CreateCommandDefinition(manifest, tree);
            return new ProcCommandDefinition(ProcCommand.ForFunction(ft.EdmFunction));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection) { return Inner.GetProviderManifestToken(connection); }
        protected override DbProviderManifest GetDbProviderManifest(string token) { return Inner.GetProviderManifest(token); }
        protected override bool DbDatabaseExists(DbConnection c, int? t, StoreItemCollection s) { return Inner.DatabaseExists(c, t, s); }
        protected override void DbCreateDatabase(DbConnection c, int? t, StoreItemCollection s) { Inner.CreateDatabase(c, t, s); }
        protected override void DbDeleteDatabase(DbConnection c, int? t, StoreItemCollection s) { Inner.DeleteDatabase(c, t, s); }
        protected override string DbCreateDatabaseScript(string token, StoreItemCollection s) { return Inner.CreateDatabaseScript(token, s); }
    }

    sealed class ProcCommandDefinition : DbCommandDefinition
    {
        readonly ProcCommand proto;
        public ProcCommandDefinition(ProcCommand proto) { this.proto = proto; }
        public override DbCommand CreateCommand() { return proto.Copy(); }
    }

    /// Command that can carry CommandType.StoredProcedure and Output/InputOutput parameters.
    /// It never executes itself: an IDbCommandInterceptor must suppress it (interceptionContext.Result).
    public sealed class ProcCommand : DbCommand
    {
        readonly ProcParameterCollection parameters = new ProcParameterCollection();
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbParameter CreateDbParameter() { return new ProcParameter(); }
        /// <summary>
        /// Cancel and Prepare do nothing, whereas a provider command prepares or cancels on its
        /// server connection.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        Exception NotHandled() { return new NotSupportedException("Stored procedure '" + CommandText + "' was not handled by any IDbCommandInterceptor"); }
        /// <summary>
        /// Each execute method throws NotSupportedException naming CommandText, where a provider's
        /// command would run it.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { throw NotHandled(); }
        public override int ExecuteNonQuery() { throw NotHandled(); }
        public override object ExecuteScalar() { throw NotHandled(); }

        internal static ProcCommand ForFunction(EdmFunction f)
        {
            var cmd = new ProcCommand();
            if (!string.IsNullOrEmpty(f.CommandTextAttribute)) { cmd.CommandType = CommandType.Text; cmd.CommandText = f.CommandTextAttribute; }
            else
            {
                cmd.CommandType = CommandType.StoredProcedure;
                var name = string.IsNullOrEmpty(f.StoreFunctionNameAttribute) ? f.Name : f.StoreFunctionNameAttribute;
                cmd.CommandText = string.IsNullOrEmpty(f.Schema) ? name : f.Schema + "." + name;
            }
            foreach (var p in f.Parameters)
                cmd.Parameters.Add(new ProcParameter { ParameterName = p.Name, Direction = ToDirection(p.Mode), DbType = ToDbType(p.TypeUsage) });
            return cmd;
        }

        internal ProcCommand Copy()
        {
            var c = new ProcCommand { CommandText = CommandText, CommandType = CommandType, CommandTimeout = CommandTimeout };
            foreach (ProcParameter p in parameters) c.Parameters.Add(p.Copy());
            return c;
        }

        static ParameterDirection ToDirection(ParameterMode m)
        {
            switch (m)
            {
                case ParameterMode.Out: return ParameterDirection.Output;
                case ParameterMode.InOut: return ParameterDirection.InputOutput;
                case ParameterMode.ReturnValue: return ParameterDirection.ReturnValue;
                default: return ParameterDirection.Input;
            }
        }

        static DbType ToDbType(TypeUsage t)
        {
            var pt = t.EdmType as PrimitiveType;
            if (pt == null) return DbType.Object;
            switch (pt.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                default: return DbType.String;
            }
        }
    }

    public sealed class ProcParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
        internal ProcParameter Copy()
        {
            return new ProcParameter { DbType = DbType, Direction = Direction, IsNullable = IsNullable, ParameterName = ParameterName, Size = Size, Value = Value };
        }
    }

    sealed class ProcParameterCollection : DbParameterCollection
    {
        readonly System.Collections.Generic.List<DbParameter> items = new System.Collections.Generic.List<DbParameter>();
        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((System.Collections.ICollection)items).CopyTo(array, index); }
        public override System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
        public override int IndexOf(string name)
        {
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(items[i].ParameterName.TrimStart('@', ':'), (name ?? "").TrimStart('@', ':'), StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
        public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string name) { var i = IndexOf(name); if (i >= 0) items.RemoveAt(i); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string name) { var i = IndexOf(name); return i < 0 ? null : items[i]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string name, DbParameter value) { var i = IndexOf(name); if (i < 0) items.Add(value); else items[i] = value; }
    }
}
