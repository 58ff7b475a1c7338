// MakeDb: writes the master tables the game loads with new Db("Db/<name>") (AppMain) as
// <out>/Db/<name>.bytes in the layout Db.load reads, and blank placeholders for the sounds, stamp
// pictures and GUI skin that the tables and the code name. <out> is the first argument, or
// src/Resources when run from the repository root:  dotnet run --project tools/MakeDb
// Columns follow the COLUMN enums of src/MasterScript.cs; the values are plain ones of our own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

/// <summary>
/// One table: a letter per column ('i' int32, 's' string) and its rows.
/// </summary>
class Table {
	public string Name;
	public string Types;
	public List<object[]> Rows = new List<object[]>();

	public Table(string name, string types) {
		Name = name;
		Types = types;
	}

	public void Add(params object[] cells) {
		if (cells.Length != Types.Length) {
			throw new Exception(Name + " row " + Rows.Count + ": " + cells.Length + " cells for " + Types.Length + " columns");
		}
		for (int c = 0; c < cells.Length; c++) {
			if (Types[c] == 'i' ? !(cells[c] is int) : !(cells[c] is string)) {
				throw new Exception(Name + " row " + Rows.Count + " column " + c + ": wrong kind of value");
			}
		}
		Rows.Add(cells);
	}

	/// <summary>
	/// int16 column and row counts, a type byte per column (2 string, 3 int32), the int32 values
	/// row by row, then every string zero-terminated, row by row and column by column.
	/// </summary>
	public byte[] Bytes() {
		if (Rows.Count > short.MaxValue) { throw new Exception(Name + ": too many rows"); }
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write((short)Types.Length);
		w.Write((short)Rows.Count);
		foreach (char t in Types) {
			w.Write((byte)(t == 'i' ? 3 : 2));
		}
		foreach (object[] row in Rows) {
			for (int c = 0; c < row.Length; c++) {
				if (Types[c] == 'i') { w.Write((int)row[c]); }
			}
		}
		foreach (object[] row in Rows) {
			for (int c = 0; c < row.Length; c++) {
				if (Types[c] == 's') {
					w.Write(Encoding.UTF8.GetBytes((string)row[c]));
					w.Write((byte)0);
				}
			}
		}
		w.Flush();
		return ms.ToArray();
	}
}

static class MakeDb {

	static readonly string[] ActiveNames = { "Power tap", "Super strike", "Fast tools", "Auto tap", "Coin rain" };
	static readonly string[] ToolNames = { "Pot", "Cutting board", "Kitchen knife", "Frying pan", "Turner", "Chopsticks", "Ladle", "Bowl",
		"Strainer", "Mixer", "Kettle", "Wok", "Stove", "Oven", "Refrigerator" };
	static readonly string[] Dishes = {
		"Rice ball", "Miso soup", "Tamagoyaki", "Tempura", "Yakitori", "Oden", "Tonkatsu", "Sukiyaki", "Sushi", "Eel on rice",
		"Fried rice", "Dumplings", "Spring rolls", "Shumai", "Mapo tofu", "Sweet and sour pork", "Chili shrimp", "Dim sum", "Hot pot", "Peking duck",
		"Omelette", "Salad", "Corn soup", "Gratin", "Hamburg steak", "Stew", "Pizza", "Roast chicken", "Steak", "Lobster",
		"Udon", "Soba", "Ramen", "Yakisoba", "Spaghetti", "Pho", "Tantanmen", "Lasagne", "Champon", "Lobster pasta",
		"Pudding", "Cookies", "Pancakes", "Crepe", "Parfait", "Cheesecake", "Shortcake", "Fruit tart", "Eclair", "Chocolate cake" };
	static readonly string[] Sounds = { "None", "GameMain_Bgm", "Fever_Bgm", "StampTool_Bgm", "Op_Bgm", "Ed_Bgm", "ItemGet_Jingle",
		"FeverSuccess_Jingle", "FeverFailed_Jingle", "Decision_Se", "Cancel_Se", "Cut_Se", "HighSpeedCut_Se", "DropMoney_Se", "Bell_Se",
		"CookingFinish_Se", "OpenTab_Se", "CloseTab_Se", "ToolBreak_Se", "Buy_Se", "Whistle_Se", "FeverTap_Se", "dropCooking_Se" };

	static string N(decimal v) {
		return decimal.Floor(v).ToString("0", CultureInfo.InvariantCulture);
	}

	static decimal Pow(decimal g, int n) {
		decimal r = 1;
		for (int i = 0; i < n; i++) { r *= g; }
		return r;
	}

	/// <summary>
	/// n × g^(n-1): 0 at n = 0, then rising by at least one per step and by the factor g later on.
	/// </summary>
	static decimal[] Grow(decimal g, int count) {
		decimal[] v = new decimal[count];
		decimal p = 1;
		for (int n = 1; n < count; n++) {
			v[n] = decimal.Floor(n * p);
			p *= g;
		}
		return v;
	}

	/// <summary>The 1, 2, 5, 10, 20, 50, ... series.</summary>
	static decimal S125(int n) {
		return new decimal[] { 1, 2, 5 }[n % 3] * Pow(10, n / 3);
	}

	static string Two(int n) {
		return n.ToString("00");
	}

	static List<Table> Tables() {
		List<Table> all = new List<Table>();

		// db_tool_stamp: ID NAME ICON_FILE_NAME FILE_NAME DEFAULT_TEXT X Y WIDTH HEIGHT. Row = stamp id;
		// the text box is EditImage's fallback box.
		Table t = new Table("db_tool_stamp", "issssiiii");
		for (int i = 0; i < 67; i++) {
			t.Add(i, "Stamp " + i, "stamp_icon_" + Two(i), "stamp_" + Two(i), "Nyan!", 144, 65, 200, 238);
		}
		all.Add(t);

		// mst_passive_data: id target name effect_description param denominator min max. Row = target
		// (PassiveSkillData.TARGET); integer percents, 2 at level 1 to 20 at level 10.
		string[] passive = new string[40];
		string[] fixedNames = { "None", "Skill time", "Skill cooldown", "Tap power", "Dish price", "Tool speed", "Tap and tool power",
			"Cheaper upgrades", "Lighter dishes", "Tool durability", "Lighter bosses", "More NP", "Longer fever", "Longer boss time" };
		for (int i = 0; i < 40; i++) {
			passive[i] = i < 14 ? fixedNames[i] : i < 19 ? ActiveNames[i - 14] + " time" : i < 24 ? ActiveNames[i - 19] + " cooldown"
				: i < 39 ? ToolNames[i - 24] + " power" : "Super strike power";
		}
		Table passiveDb = new Table("mst_passive_data", "iissiiii");
		for (int i = 0; i < 40; i++) {
			passiveDb.Add(i, i, passive[i], passive[i] + " up", 2, 100, 2, 20);
		}
		// Targets with an effect; 1, 2, 9 and 15 (ACTIVE_TIME_02) have none.
		int[] useful = Enumerable.Range(3, 37).Where(x => x != 9 && x != 15).ToArray();

		// mst_skill_data: id name description skill_01 skill_02 cost max iconRid textRid dialogRid.
		// Row 0 is the dummy SaveLoad skips; skills 1..33 take two useful passives each, so no
		// target is used more than twice (COOK_COST and BOSS_COST stay at most 40%).
		t = new Table("mst_skill_data", "issiiiisss");
		t.Add(0, "", "", 0, 0, 0, 0, "", "", "");
		for (int k = 1; k < 34; k++) {
			int a = useful[(2 * k - 2) % useful.Length];
			int b = useful[(2 * k - 1) % useful.Length];
			t.Add(k, "Skill " + k, "Raises " + passive[a] + " and " + passive[b] + ".", a, b, (k - 1) / 11 + 1, 10,
				"skill_icon_" + Two(k), "skill_text_" + Two(k), "skill_dialog_" + Two(k));
		}
		all.Add(t);

		// tbl_skill_money: 34 int columns (skill id - 1); row r = NP for level r, rows 0..10.
		t = new Table("tbl_skill_money", new string('i', 34));
		for (int r = 0; r < 11; r++) {
			t.Add(Enumerable.Range(0, 34).Select(c => (object)(r * (c / 11 + 1))).ToArray());
		}
		all.Add(t);

		// active_skill_data: ID name description ac_param denominator min_time max_time delay ac_price
		// min max min_level max_level nyatti_level iconRid textRid teropRid. Row = ActiveSkillData.TYPE.
		// Params are percents over 100, except Auto tap (taps per second).
		const int activeMax = 200;
		string[] activeText = { "Taps do {0}% work for {1} seconds.", "A strike of {0}% tap power.",
			"Tools work {0}% faster for {1} seconds.", "Auto tap {0} times a second for {1} seconds.",
			"Coins worth {0}% of the dish price for {1} seconds." };
		int[] activeMin = { 200, 1000, 50, 5, 10 };
		int[] activeTop = { 1000, 5000, 300, 20, 100 };
		t = new Table("active_skill_data", "issiiiiiiiiiiisss");
		t.Add(0, "None", "", 0, 100, 0, 0, 1, 0, 0, 0, 0, 2, 0, "", "", "");
		decimal[] activeGrow = Grow(1.045m, activeMax + 1);
		for (int i = 1; i < 6; i++) {
			t.Add(i, ActiveNames[i - 1], activeText[i - 1], activeMin[i - 1], 100, 30, 60, 10, (int)(100 * i * activeGrow[1]),
				activeMin[i - 1], activeTop[i - 1], 1, activeMax, 10 * i, "active_icon_" + Two(i), "active_text_" + Two(i), "active_telop_" + Two(i));
		}
		all.Add(t);

		// tbl_active_skill_money: 5 string columns (type - 1); row r = nyan for level r, rows 0..max_level.
		t = new Table("tbl_active_skill_money", "sssss");
		for (int r = 0; r <= activeMax; r++) {
			t.Add(Enumerable.Range(1, 5).Select(c => (object)N(100 * c * activeGrow[r])).ToArray());
		}
		all.Add(t);
		all.Add(passiveDb);

		// mst_cuisine_data: id name type base_price base_cost open_flag iconRid feverRid textRid.
		// Ten dishes per type 1..5; dish k of a block needs tool k (dish 0 needs none), costs and
		// pays k+1 times the stage's work.
		t = new Table("mst_cuisine_data", "isiiiisss");
		for (int i = 0; i < 50; i++) {
			t.Add(i, Dishes[i], i / 10 + 1, i % 10 + 1, i % 10 + 1, i % 10, "dish_icon_" + Two(i), "dish_fever_" + Two(i), "dish_text_" + Two(i));
		}
		all.Add(t);

		// mst_cook_tool_data: id name description base_amount initial_price iconRid textRid telopRid.
		// Row 0 is unused; tool t (1..15) is CookToolData.TYPE t-1.
		t = new Table("mst_cook_tool_data", "isssisss");
		t.Add(0, "", "", "0", 0, "", "", "");
		for (int i = 1; i < 16; i++) {
			t.Add(i, ToolNames[i - 1], "A " + ToolNames[i - 1].ToLowerInvariant() + " that cooks by itself.", "1", (int)(10 * Pow(3, i - 1)),
				"tool_icon_" + Two(i), "tool_text_" + Two(i), "tool_telop_" + Two(i));
		}
		all.Add(t);

		// tbl_cook_tool_money (row L = nyan for level L, rows 0..1000) and tbl_cook_tool_cps (row L =
		// work per second at level L, rows 0..1001 since nextCps reads level+1): 15 string columns.
		decimal[] price = Grow(1.032m, 1001);
		decimal[] cps = Grow(1.03m, 1002);
		t = new Table("tbl_cook_tool_money", new string('s', 15));
		for (int r = 0; r < price.Length; r++) {
			t.Add(Enumerable.Range(0, 15).Select(c => (object)N(10 * Pow(3, c) * price[r])).ToArray());
		}
		all.Add(t);
		t = new Table("tbl_cook_tool_cps", new string('s', 15));
		for (int r = 0; r < cps.Length; r++) {
			t.Add(Enumerable.Range(0, 15).Select(c => (object)N(Pow(3, c) * cps[r])).ToArray());
		}
		all.Add(t);

		all.Add(Achievements());

		// mst_nyachi_data: id level name description, ranks by ascending level.
		int[] rankLevel = { 1, 10, 25, 50, 100, 200, 300, 500, 750, 999 };
		string[] rank = { "Kitten cook", "Apprentice", "Kitchen hand", "Line cook", "Cook", "Sous chef", "Chef", "Head chef", "Master chef", "Legend chef" };
		t = new Table("mst_nyachi_data", "iiss");
		for (int i = 0; i < rank.Length; i++) {
			t.Add(i, rankLevel[i], rank[i], "The " + rank[i].ToLowerInvariant() + " rank, from level " + rankLevel[i] + ".");
		}
		all.Add(t);

		// tbl_nyachi_data: money (nyan to go from level L to L+1) and tap (work per tap at level L),
		// rows 0..999.
		decimal[] tap = Grow(1.045m, 1000);
		t = new Table("tbl_nyachi_data", "ss");
		for (int r = 0; r < tap.Length; r++) {
			t.Add(N(10 * tap[r]), N(tap[r]));
		}
		all.Add(t);

		// mst_stage_data: id type textRid cost_coefficient getNp, and tbl_stage_money (10 string
		// columns = dish id % 10): stages 1..2000, row 0 unused. Types take turns; dish HP and price
		// are the stage's work times the dish's k+1.
		decimal[] work = Grow(1.022m, 2001);
		t = new Table("mst_stage_data", "iissi");
		Table money = new Table("tbl_stage_money", new string('s', 10));
		for (int s = 0; s < work.Length; s++) {
			decimal w = Math.Max(1, work[s]);
			int type = s == 0 ? 1 : (s - 1) % 5 + 1;
			t.Add(s, type, "stage_text_" + Two(type), N(w), s / 10);
			money.Add(Enumerable.Range(1, 10).Select(c => (object)N(c * w)).ToArray());
		}
		all.Add(t);
		all.Add(money);

		// mst_item_data: id name target discription iconRid textRid base_param price day, in
		// IAPScript.ITEM_ID order (Ticket_01..03, Bounus). {0} is base_param: tickets, or hours.
		t = new Table("mst_item_data", "isisssiii");
		int[] tickets = { 5, 20, 50 };
		for (int i = 0; i < 3; i++) {
			t.Add(i, "Fever tickets x" + tickets[i], 0, "{0} fever tickets.", "item_icon_" + Two(i + 1), "item_text_" + Two(i + 1), tickets[i], 100 * (2 * i + 1), 0);
		}
		// Under 24 hours: ItemMoneyTree's timer shows hours, minutes and seconds only.
		t.Add(3, "Money tree", 1, "Doubles the nyan you collect for {0} hours.", "item_icon_04", "item_text_04", 12, 300, 0);
		all.Add(t);

		// mst_sound_data: id filename type (1 BGM, 2 Jingle, 3 SE), by MST_SOUND_DATA.ROW.
		t = new Table("mst_sound_data", "isi");
		t.Add(0, "", 0);
		for (int i = 1; i < Sounds.Length; i++) {
			t.Add(i, Sounds[i], i <= 5 ? 1 : i <= 8 ? 2 : 3);
		}
		all.Add(t);

		// tbl_fever_data is never read: one row of init_time tap_rate add_on_stage_num lot_add
		// lot_nyan lot_np lot_skill matching the numbers FeverCtrl uses.
		t = new Table("tbl_fever_data", "iiiiiii");
		t.Add(10, 90, 0, 0, 0, 0, 0);
		all.Add(t);

		t = new Table("tbl_fever_flavor", "s");
		t.Add("The pot stayed empty this time.");
		t.Add("Not a single coin. Try again!");
		t.Add("The cats ate everything.");
		all.Add(t);
		return all;
	}

	/// <summary>
	/// mst_achievement_data: id name description param type measure reset reward inventory_id
	/// quantity. Slot k (= type k) starts at the MST_ACHIEVEMENT_DATA.ROW offset, and its chain ends
	/// with a type -1 row; the last slot's length is ours. Stamps 1..66 go out in turn with nyan
	/// and NP.
	/// </summary>
	static Table Achievements() {
		// Rows between the ROW offsets 0, 22, 43, 64, 85, 91, 105, 120, 130, 138, 146, 154, 162, 170, 173.
		int[] chain = { 22, 21, 21, 21, 6, 14, 15, 10, 8, 8, 8, 8, 8, 3, 3 };
		string[] title = { "Earner", "Traveller", "Boss chef", "Busy kitchen", "Learner", "Point collector", "Tapper", "Fever",
			"Japanese cook", "Chinese cook", "Western cook", "Noodle cook", "Dessert cook", "Fresh start", "Speed run" };
		string[] text = { "Nyan earned in total: {0}", "Stage reached: {0}", "Bosses beaten: {0}", "Tool work per second: {0}",
			"Skill levels bought: {0}", "NP earned in total: {0}", "Taps: {0}", "Fevers won: {0}", "Kinds of Japanese dishes cooked: {0}",
			"Kinds of Chinese dishes cooked: {0}", "Kinds of Western dishes cooked: {0}", "Kinds of noodles cooked: {0}",
			"Kinds of desserts cooked: {0}", "Restarts: {0}", "Clear stage 2000 within {0} hours" };
		Table t = new Table("mst_achievement_data", "isssiiiiis");
		int g = 0;
		int stamp = 1;
		for (int k = 0; k < chain.Length; k++) {
			for (int j = 0; j < chain[k] - 1; j++) {
				decimal goal;
				switch (k) {
					case 0: goal = Pow(10, j + 2); break;
					case 1: case 2: goal = j < 5 ? S125(j + 1) : 100 * (j - 4); break;
					case 3: goal = Pow(10, j + 1); break;
					case 4: case 7: goal = S125(j); break;
					case 5: goal = S125(j + 1); break;
					case 6: goal = S125(j + 3); break;
					// One restart adds 2: UserData.Reset and AppMain.Reset both count it.
					case 13: goal = 2 * (j + 1); break;
					// Hours; under 1000 since the unset best time is 3599999 seconds.
					case 14: goal = 720 / (j + 1); break;
					// Distinct dishes of one type, ten at most.
					default: goal = 1 + j * 3 / 2; break;
				}
				int measure = k == 1 || k == 3 ? 1 : 2;
				int reward = g % 2 == 0 && stamp <= 66 ? 2 : g % 4 < 2 ? 3 : 4;
				string quantity = reward == 3 ? N(100 * Pow(10, j)) : reward == 4 ? (10 * (j + 1)).ToString() : "";
				t.Add(t.Rows.Count, title[k] + " " + (j + 1), string.Format(text[k], N(k == 13 ? goal / 2 : goal)), N(goal), k,
					measure, measure, reward, reward == 2 ? stamp++ : 0, quantity);
				g++;
			}
			t.Add(t.Rows.Count, "Complete", "Every goal here is done.", "0", -1, 0, 0, 0, 0, "");
		}
		return t;
	}

	/// <summary>8 kHz mono 16-bit PCM, eight silent samples.</summary>
	static byte[] Wav() {
		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write(Encoding.ASCII.GetBytes("RIFF"));
		w.Write(36 + 16);
		w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
		w.Write(16);
		w.Write((short)1);
		w.Write((short)1);
		w.Write(8000);
		w.Write(16000);
		w.Write((short)2);
		w.Write((short)16);
		w.Write(Encoding.ASCII.GetBytes("data"));
		w.Write(16);
		w.Write(new byte[16]);
		w.Flush();
		return ms.ToArray();
	}

	/// <summary>A white 8-bit RGBA picture.</summary>
	static byte[] Png(int width, int height) {
		MemoryStream pixels = new MemoryStream();
		using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) {
			byte[] line = Enumerable.Repeat((byte)255, 1 + 4 * width).ToArray();
			line[0] = 0;
			for (int y = 0; y < height; y++) { z.Write(line, 0, line.Length); }
		}
		MemoryStream ms = new MemoryStream();
		ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Chunk(ms, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
		Chunk(ms, "IDAT", pixels.ToArray());
		Chunk(ms, "IEND", new byte[0]);
		return ms.ToArray();
	}

	static byte[] Be(int v) {
		return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
	}

	static void Chunk(Stream s, string type, byte[] data) {
		byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
		uint crc = 0xFFFFFFFF;
		foreach (byte b in body) {
			crc ^= b;
			for (int k = 0; k < 8; k++) { crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
		}
		s.Write(Be(data.Length));
		s.Write(body);
		s.Write(Be((int)~crc));
	}

	static void Save(string path, byte[] data) {
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, data);
	}

	static void Main(string[] args) {
		string root = args.Length > 0 ? args[0] : Path.Combine("src", "Resources");
		List<Table> tables = Tables();
		foreach (Table t in tables) {
			Save(Path.Combine(root, "Db", t.Name + ".bytes"), t.Bytes());
			Console.WriteLine("Db/" + t.Name + ": " + t.Rows.Count + " rows, " + t.Types.Length + " columns");
		}
		byte[] wav = Wav();
		foreach (object[] row in tables.First(t => t.Name == "mst_sound_data").Rows) {
			int type = (int)row[2];
			if (type > 0) {
				Save(Path.Combine(root, "Sounds", new[] { "", "Bgm", "Jingle", "Se" }[type], row[1] + ".wav"), wav);
			}
		}
		byte[] png = Png(589, 510);
		foreach (object[] row in tables.First(t => t.Name == "db_tool_stamp").Rows) {
			Save(Path.Combine(root, "Stamp", "large", row[3] + ".png"), png);
		}
		Save(Path.Combine(root, "Stamp", "large", "stamp_00.png"), png);
		Save(Path.Combine(root, "Data", "GUISkinDebug.guiskin"), new byte[0]);
		Console.WriteLine("placeholders written under " + root);
	}
}
