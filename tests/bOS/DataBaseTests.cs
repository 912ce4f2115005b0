/*
 * Runs DataBaseManager against a live MySQL-compatible server. One-time setup creates a uniquely
 * named database through a server-level manager, and a second manager connected to it creates the
 * items table. Teardown drops the database through the server-level manager. Before each test the
 * table is emptied and refilled, so every test starts from the same three rows.
 */
using System;
using System.Data;
using System.Linq;
using bOS.DataBase;
using MySql.Data.MySqlClient;
using NUnit.Framework;

namespace Scenario.Tests.bOS
{
	// Needs SCENARIO_DB, a connection string without a database; the test makes its own and drops it.
	// MySql.Data 6.9.12 fails on any statement that leaves a warning on MariaDB 10.11, so none here does.
	public class DataBaseTests
	{
		/// <summary>
		/// dbServer has no database in its connection and serves only to create and drop; db works
		/// inside the test database.
		/// </summary>
		DataBaseManager dbServer, db;
		string sDataBase;

		[OneTimeSetUp]
		public void CreateDataBase()
		{
			string sConn = Environment.GetEnvironmentVariable("SCENARIO_DB");
			if (string.IsNullOrEmpty(sConn))
				Assert.Ignore("SCENARIO_DB is not set");
			// Eight hex digits of a new GUID give a name of letters, digits and underscores that
			// can be spliced into SQL unquoted and rarely clashes between runs.
			sDataBase = "scenario_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
			dbServer = new DataBaseManager(sConn);
			dbServer.ExecuteNoQuery("CREATE DATABASE " + sDataBase + " CHARACTER SET utf8mb4");
			// TrimEnd avoids a doubled semicolon; "Server=h;" becomes
			// "Server=h;Database=scenario_test_...;".
			db = new DataBaseManager(sConn.TrimEnd(';') + ";Database=" + sDataBase + ";");
			db.ExecuteNoQuery("CREATE TABLE items (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(50) NOT NULL)");
		}

		[OneTimeTearDown]
		public void DropDataBase()
		{
			// Null when setup was ignored or failed before the manager existed, so there is
			// nothing to drop.
			if (dbServer != null)
				dbServer.ExecuteNoQuery("DROP DATABASE " + sDataBase);
		}

		/// <summary>
		/// The command carries no connection; the manager attaches one, as the later read of
		/// cmd.Connection shows.
		/// </summary>
		static MySqlCommand Insert(string sName)
		{
			MySqlCommand cmd = new MySqlCommand("INSERT INTO items (name) VALUES (@name)");
			cmd.Parameters.AddWithValue("@name", sName);
			return cmd;
		}

		[SetUp]
		public void FillTable()
		{
			// TRUNCATE resets AUTO_INCREMENT, so each test sees 1 beta, 2 gamma, 3 alpha whatever
			// earlier tests inserted.
			db.ExecuteNoQuery("TRUNCATE TABLE items");
			foreach (string sName in new string[] { "beta", "gamma", "alpha" })
				Assert.That(db.ExecuteNoQuery(Insert(sName)), Is.EqualTo(1));
		}

		[Test]
		public void ExecuteNoQuery()
		{
			MySqlCommand cmd = new MySqlCommand("UPDATE items SET name = @name WHERE id > @id");
			cmd.Parameters.AddWithValue("@name", "delta");
			cmd.Parameters.AddWithValue("@id", 1);
			// id > 1 matches ids 2 and 3, so two rows change; the DELETE then removes all three.
			Assert.That(db.ExecuteNoQuery(cmd), Is.EqualTo(2));
			Assert.That(db.ExecuteNoQuery("DELETE FROM items"), Is.EqualTo(3));
			Assert.Throws<DataBaseManagerException>(() => db.ExecuteNoQuery("DELETE FROM no_table"));
		}

		[Test]
		public void ExecuteAddQuery()
		{
			// The fourth row after the refill gets id 4, which ExecuteAddQuery returns instead of
			// a row count.
			Assert.That(db.ExecuteAddQuery(Insert("delta")), Is.EqualTo(4));
			MySqlCommand cmd = new MySqlCommand("UPDATE items SET name = @name WHERE id = @id");
			cmd.Parameters.AddWithValue("@name", "none");
			cmd.Parameters.AddWithValue("@id", 99);
			// An update matching no row gives 0, and the connection the manager attached is closed
			// afterwards.
			Assert.That(db.ExecuteAddQuery(cmd), Is.EqualTo(0));
			Assert.That(cmd.Connection.State, Is.EqualTo(ConnectionState.Closed));
		}

		[Test]
		public void ExecuteScalar()
		{
			// COUNT(*) comes back as a 64-bit integer; NUnit's numeric equality still compares it
			// with 3.
			Assert.That(db.ExecuteScalar("SELECT COUNT(*) FROM items"), Is.EqualTo(3));
			MySqlCommand cmd = new MySqlCommand("SELECT name FROM items WHERE id = @id");
			cmd.Parameters.AddWithValue("@id", 2);
			Assert.That(db.ExecuteScalar(cmd), Is.EqualTo("gamma"));
		}

		[Test]
		public void GetDataView()
		{
			DataView view = db.GetDataView("SELECT id, name FROM items ORDER BY id");
			Assert.That(view.Count, Is.EqualTo(3));
			Assert.That(view.Table.Columns[1].ColumnName, Is.EqualTo("name"));
			// view[2] is the third row in id order: id 3, alpha.
			Assert.That(view[2]["id"], Is.EqualTo(3));
			Assert.That(view[2]["name"], Is.EqualTo("alpha"));
		}

		[Test]
		public void SelectionValues()
		{
			SelectionValuesCollection coll = db.GetCollectionFromQuery("SELECT id, name FROM items");
			// Ascending by text gives alpha, beta, gamma; the descending sort then puts gamma
			// first, whose id is 2.
			coll.Sort(SelectionValuesCollection.SelectionValueSortFields.Text, true);
			Assert.That(new string[] { coll[0].Text, coll[1].Text, coll[2].Text }, Is.EqualTo(new string[] { "alpha", "beta", "gamma" }));
			coll.Sort(SelectionValuesCollection.SelectionValueSortFields.Text, false);
			Assert.That(coll[0].Id, Is.EqualTo("2"));
			Assert.That(coll.GetById("1").Text, Is.EqualTo("beta"));
			Assert.That(coll.GetById("9"), Is.Null);
			// The exception message ends with the SQL text that failed.
			Assert.That(Assert.Throws<DataBaseManagerException>(() => db.GetCollectionFromQuery("SELECT x FROM no_table")).Message, Does.EndWith("SELECT x FROM no_table"));
		}

		[Test]
		public void ReadColumns()
		{
			bOSTable ints = new IntegerColumn();
			db.ReadFromDataBase("SELECT id FROM items ORDER BY id", ref ints);
			Assert.That(((IntegerColumn)ints).Cast<IntegerField>().Select(f => f.Id), Is.EqualTo(new int[] { 1, 2, 3 }));

			bOSTable strings = new StringColumn();
			db.ReadFromDataBase(new MySqlCommand("SELECT name FROM items ORDER BY name"), ref strings);
			Assert.That(((StringColumn)strings).Cast<StringField>().Select(f => f.Id), Is.EqualTo(new string[] { "alpha", "beta", "gamma" }));
		}

		[Test]
		public void GetFields()
		{
			string[,] fields = db.GetFields("SELECT id, name FROM items ORDER BY id");
			// Only the first row comes back, as a name and value pair per column; a query with no
			// row gives null.
			Assert.That(fields, Is.EqualTo(new string[,] { { "id", "1" }, { "name", "beta" } }));
			Assert.That(db.GetFields("SELECT id FROM items WHERE id < 0"), Is.Null);
		}

		[Test]
		public void EmptyQuery()
		{
			bOSTable table = new StringColumn();
			// Each query entry point rejects an empty query with DataBaseArgumentException.
			Assert.Throws<DataBaseArgumentException>(() => db.ExecuteNoQuery(""));
			Assert.Throws<DataBaseArgumentException>(() => db.ExecuteScalar(""));
			Assert.Throws<DataBaseArgumentException>(() => db.ReadFromDataBase("", ref table));
			Assert.Throws<DataBaseArgumentException>(() => db.GetCollectionFromQuery(""));
		}
	}
}
