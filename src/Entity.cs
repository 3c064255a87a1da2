using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using SelvaZa;

namespace BraviTia
{
    /// <summary>
    /// Base of a row class: its public properties that are columns of tableName are stored there
    /// (others, such as a name read from a joined table, are not). Values always go
    /// to the database as parameters; a where or order by clause handed in is used as given.
    /// </summary>
    public class Entity
    {
        public string tableName;

        public string primaryKeyColumn;

        /// <summary>
        /// Column the database numbers itself; when set, Insert returns the new number.
        /// </summary>
        public string pic;

        /// <summary>
        /// Key value that the next Update uses when no where clause is set.
        /// </summary>
        public int _wherePrimaryKeyUseValue;

        private string where = string.Empty;

        /// <summary>
        /// Where clause for the next Update; an empty string clears it.
        /// </summary>
        public void SetWhere(string condition)
        {
            where = condition;
        }

        private PropertyInfo[] Properties()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        private List<PropertyInfo> columns;

        /// <summary>
        /// The properties that are columns of tableName; the others are not stored. The table is
        /// read once, so a grid's rows do not each ask for it again.
        /// </summary>
        private List<PropertyInfo> Columns()
        {
            if (columns == null)
            {
                DataColumnCollection tableColumns = DataLayer.GetTable("SELECT * FROM " + tableName + " WHERE false").Columns;
                columns = new List<PropertyInfo>();
                foreach (PropertyInfo p in Properties())
                {
                    if (tableColumns.Contains(p.Name))
                        columns.Add(p);
                }
            }
            return columns;
        }

        public int Insert()
        {
            List<string> names = new List<string>();
            List<string> parameters = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo p in Columns())
            {
                parameters.Add("@p" + names.Count);
                names.Add(p.Name);
                values.Add(p.GetValue(this, null));
            }
            string sql = "INSERT INTO " + tableName + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", parameters) + ")";
            if (string.IsNullOrEmpty(pic))
            {
                DataLayer.Execute(sql, values.ToArray());
                return 0;
            }
            return Convert.ToInt32(DataLayer.Execute(sql + " RETURNING " + pic, values.ToArray()));
        }

        /// <summary>
        /// Writes every column property to the rows matched by the where clause, or, when none is
        /// set, to the row whose key is _wherePrimaryKeyUseValue.
        /// </summary>
        public void Update()
        {
            List<string> sets = new List<string>();
            List<object> values = new List<object>();
            foreach (PropertyInfo p in Columns())
            {
                sets.Add(p.Name + " = @p" + sets.Count);
                values.Add(p.GetValue(this, null));
            }
            string sql = "UPDATE " + tableName + " SET " + string.Join(", ", sets) + " WHERE ";
            if (where != string.Empty)
            {
                sql += where;
            }
            else
            {
                sql += primaryKeyColumn + " = @p" + values.Count;
                values.Add(_wherePrimaryKeyUseValue);
            }
            DataLayer.Execute(sql, values.ToArray());
        }

        public void Delete(int key)
        {
            DataLayer.Execute("DELETE FROM " + tableName + " WHERE " + primaryKeyColumn + " = @p0", key);
        }

        public DataTable SelectTable(string orderby, string where)
        {
            string sql = "SELECT * FROM " + tableName;
            if (!string.IsNullOrEmpty(where))
                sql += " WHERE " + where;
            if (!string.IsNullOrEmpty(orderby))
                sql += " ORDER BY " + orderby;
            return DataLayer.GetTable(sql);
        }

        /// <summary>
        /// Loads the record whose key is key into the properties; they stay as they are when no
        /// record has it.
        /// </summary>
        public void Load(object key)
        {
            DataRow row = DataLayer.GetRow("SELECT * FROM " + tableName + " WHERE " + primaryKeyColumn + "::text = @p0", key.ToString());
            if (row == null)
                return;
            foreach (PropertyInfo p in Properties())
            {
                if (row.Table.Columns.Contains(p.Name))
                    SetValue(p, row[p.Name]);
            }
        }

        /// <summary>
        /// Reads grid row row into the properties named by the header cells' Tag (header row 0, or
        /// 1 with superHeader). Columns whose tag names no property are skipped.
        /// </summary>
        public void FromGrid(FlexCell.Grid grid, int row, bool superHeader = false)
        {
            int header = superHeader ? 1 : 0;
            for (int c = 0; c < grid.Cols; c++)
            {
                PropertyInfo p = Property(grid.Cell(header, c).Tag);
                if (p != null)
                    SetValue(p, grid.Cell(row, c).Text);
            }
        }

        /// <summary>
        /// Writes record dr into grid row row, each column taking the field its header Tag names.
        /// </summary>
        public void ToGrid(FlexCell.Grid grid, int row, DataRow dr, bool superHeader = false)
        {
            int header = superHeader ? 1 : 0;
            for (int c = 0; c < grid.Cols; c++)
            {
                string field = grid.Cell(header, c).Tag as string;
                if (field != null && dr.Table.Columns.Contains(field))
                    grid.Cell(row, c).Text = dr[field].ToString();
            }
        }

        private PropertyInfo Property(object name)
        {
            if (!(name is string))
                return null;
            return GetType().GetProperty((string)name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        /// <summary>
        /// DBNull, and blank text for a non-text property, give the type's default value.
        /// </summary>
        private void SetValue(PropertyInfo p, object value)
        {
            Type t = p.PropertyType;
            if (value == DBNull.Value || (t != typeof(string) && value is string && ((string)value).Trim() == string.Empty))
                p.SetValue(this, t.IsValueType ? Activator.CreateInstance(t) : null, null);
            else
                p.SetValue(this, Convert.ChangeType(value, t), null);
        }
    }
}
