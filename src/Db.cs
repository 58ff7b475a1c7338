/*
 * Holds a table of typed columns and rows read from a compact binary blob, lets callers look up,
 * count, change, sort and delete rows, and writes the table back out in the same format. load
 * parses a header (column count, row count, one type code per column), then reads the fixed-size
 * numbers row by row. It then reads, from a separate section after them, the zero-terminated UTF-8
 * strings in the same row-major order. Each loaded row also gets an extra trailing int column
 * holding its load index, which getData leaves out. Field, Data and Count are shared by the query
 * and edit methods, so those assume load has filled them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//煩雑になるのでスペルは working の db のままに.

public class Db {

	/// <summary>
	/// Column type codes stored one byte per column in the header; SHORT, BYTE and INT values are
	/// all held in mInt, only STRING uses mStr.
	/// </summary>
	private const int DB_FIELD_SHORT = 0;
	private const int DB_FIELD_BYTE = 1;
	private const int DB_FIELD_STRING = 2;
	private const int DB_FIELD_INT = 3;

	/// <summary>
	/// Number of live rows; deleteRecord and deleteAll lower it without shrinking Data.
	/// </summary>
	private int Count;
	/// <summary>
	/// Set by load to the stored column count, which makes the load-order column the last entry in
	/// Field and in each row.
	/// </summary>
	private int OidClm;
	/// <summary>
	/// Next load-order number handed out while rows are read; load resets it to 0, so rows get 0 to
	/// row-1.
	/// </summary>
	private int OID;
	/// <summary>
	/// Type code per column, plus one INT entry for the load-order column.
	/// </summary>
	private int[] Field;
	/// <summary>
	/// Rows by columns; each row is its own array, so sorting and deleting move whole row
	/// references.
	/// </summary>
	private DbVal[][] Data;

	//构造函数
	public Db(string name) {
		// If the named asset is missing, the table stays empty with Field unset.
		Count = 0;
		OidClm = 0;
		OID = 0;
		init(name);
	}
	public Db(byte[] data, int offset) {
		// A null array leaves the table empty with Field unset, so getData on it returns null.
		Count = 0;
		OidClm = 0;
		OID = 0;
		if (data != null) {
			load(data, offset);
		}
	}
	//att
	//__ count
	public int count{
		get{
			return Count; 
		}
	}

	//初始化
	//__	.by 读文件.
	public bool init(string name){
		// Returns false, leaving the table as is, for an empty name or when no TextAsset of that
		// name is found; otherwise the asset bytes are parsed from offset 0.
		if(string.IsNullOrEmpty(name)){ return false; }
		TextAsset text = UnityEngine.Resources.Load(name) as TextAsset;
		if(text != null) {
			if(text.bytes != null) { 
				load(text.bytes, 0);
				text = null;

				return true; 
			}
		}
		return false;
	}
	
	//释放内存
	public void release() {
		// Drops column types and rows but leaves Count unchanged; load calls it only after zeroing
		// the counters.
		this.Field = null;
		this.Data = null;
	}
	// e func
	//读取一个整型值。
	//read a int value
	public int getInt(int r, int c) {
		// The row index wraps modulo Count, so with 5 rows r = 7 reads row 2; Count must be above
		// zero, and c is not checked.
		return Data[r % Count][c].mInt;
	}

	//找到一个字符串
	//find a string
	public string getStr(int r, int c) {
		return Data[r % Count][c].mStr;
	}

	//find a int ( -1:not-fount )
    public int strInt( int rStart, int c, int val ){
		// Linear scan from rStart for the first row whose int cell in column c equals val; works
		// on any column, including the load-order one.
		for( int i=rStart;i<Count;i++ ){
			if( Data[i][c].mInt == val ){
				return i;
			}
		}
		return -1;
    }
	//find a str ( -1:not-fount )
	public int strStr( int rStart, int c, string str ){
		// Only STRING columns are searched; null or empty cells never match, so an empty str
		// always gives -1.
		if( Field[c] == DB_FIELD_STRING ){
			for( int i=rStart;i<Count;i++ ){
				if( !string.IsNullOrEmpty(Data [i][c].mStr) && Data [i][c].mStr.CompareTo (str) == 0) {
					{
						return i;
					}
				}
			}
		}
		return -1;
    }

	//find count
	public int countInt(int rStart, int c, int val){
		// Counts every match from rStart to the end, with the same test as strInt, instead of
		// stopping at the first.
		int ret = 0;
		for( int i=rStart;i<Count;i++ ){
			if( Data[i][c].mInt == val ){
				ret++;
			}
		}
		return ret;
	}
	//find count
	public int countStr(int rStart, int c, string str) {
		int ret = 0;
		// Same filter as strStr: a non-STRING column counts 0 and empty cells are never counted.
		if( Field[c]==DB_FIELD_STRING ){
			for( int i=rStart;i<Count;i++ ){
				if( !string.IsNullOrEmpty(Data[i][c].mStr) &&Data [i][c].mStr.CompareTo (str) == 0) {
					ret++;
				}
			}
		}
		return ret;
	}

	//find a str ( if c is INT -1 returned. ) 
	public int strNotInt(int rStart, int c, int val) {
		// Returns the first row from rStart whose int cell differs from val, or -1 when every
		// remaining row holds val.
		for(int i = rStart; i < Count; i++) {
			if (Data[i][c].mInt != val) {
				return i;
			}
		}
		return -1;
	}
	//find a str ( -1:not-fount )
	public int strNotStr(int rStart, int c, string str) {
		// Empty or null cells are skipped rather than treated as different, so a column of only
		// empty cells gives -1.
		if(Field[c] == DB_FIELD_STRING){
			for (int i = rStart; i < Count; i++) {
				if (!string.IsNullOrEmpty(Data[i][c].mStr) && Data[i][c].mStr.CompareTo(str) != 0) {
					{
						return i;
					}
				}
			}
		}
		return -1;
	}
	///<summary>
	/// write a int value
	///</summary>
	public bool setInt(int r, int c, int val) {
		// The bounds include the load-order column, since Field.Length is one more than the stored
		// column count, so this can renumber a row's load index.
		if(0 <= r && r < Count && 0 <= c && c < Field.Length) {
			Data [r][c].mInt = val;
			return true;
		}
		return false;
	}
	///<summary>
	/// write a str value
	///</summary>
	public bool setStr(int r, int c, string str) {
		// Rejects non-STRING columns as well as out-of-range indexes; a null stored here is
		// written by getData as an empty string.
		if(0 <= r && r < Count && 0 <= c && c < Field.Length && Field[c] == DB_FIELD_STRING) {
			Data[r][c].mStr = str;
			return true;
		}
		return false;
	}

	public void sort(int c, int rVal) {
	}

	//sort sub
	public void sortSub(int fIdx, int lIdx, int sCol, int rVal) {
		// Quicksort on rows [fIdx, lIdx) by the int cell in column sCol; lIdx is exclusive and is
		// first made inclusive. rVal 1 sorts ascending and -1 descending, because each comparison
		// multiplies the difference by it. Example: sortSub(0, count, c, 1) sorts the whole table;
		// sorting on the load-order column restores load order.
		lIdx--;
		if(fIdx != lIdx) {
			// The pivot is held as a row reference, so its key stays fixed while swaps move rows
			// around it.
			DbVal[] piv = Data[(fIdx + lIdx) / 2];
			DbVal[] tmp;
			int l = fIdx;
			int r = lIdx;
			while (true) {
				// l stops at a row not before the pivot, r at a row not after it, and those two
				// rows are swapped.
				while((Data[l][sCol].mInt - piv[sCol].mInt) * rVal < 0) {
					l++;
				}
				while((Data[r][sCol].mInt - piv[sCol].mInt) * rVal > 0) {
					r--;
				}
				if(l >= r) {
					break;
				}
				tmp = Data[l];
				Data[l] = Data[r];
				Data[r] = tmp;
				l++;
				r--;
			}
			// Step back past the last swap so fIdx..l and r..lIdx are the halves still to sort;
			// the recursive calls add 1 because they take an exclusive end.
			l--;
			r++;
			if( fIdx < l ){
				sortSub(fIdx, l + 1, sCol, rVal);
			}
			if( r < lIdx ){
				sortSub(r, lIdx + 1, sCol, rVal);
			}
		}
	}

	//全删除
	//delete all
	public void deleteAll() {
		// Keeps Field, so the column layout survives and getData still writes a header with zero
		// rows.
		Data = null;
		Count = 0;
	}

	//削除 ( refalence;input[from to) )
	public void deleteRecord(int rStart, int num){
		// Removes num rows from rStart by shifting later rows down num places and clearing the
		// slots they leave. Example: 5 rows, rStart 1, num 2 moves rows 3 and 4 to 1 and 2 and
		// leaves Count 3. rStart + num must stay within Count.
		for(int i = rStart; i < Count - num; i++) {
			Data[i] = Data[i + num];
			Data[i + num] = null;
		}
		Count -= num;
	}

	//input
	//byte配列からデータをコピー
	//rt bool : is Ok
	public bool load(byte[] data, int offset) {
		// Counters are zeroed before release so a failed or empty load leaves a zero-row table.
		this.Count = 0;
		this.OidClm = 0;
		this.OID = 0;
		bool ret = true;
		release();
		if(data != null) {
			int idx = offset;
			
            // Header: signed little-endian 16-bit column and row counts, then one type-code byte
            // per column.
            int col = DataConv.byteToShort(data, idx); idx += 2;
            int row = DataConv.byteToShort(data, idx); idx += 2;
			this.Count = row;
			// One extra slot for the load-order column after the stored columns.
			this.Field = new int[col + 1];
            for (int i = 0; i < col; i++)
            {
                this.Field[i] = (int)data[idx];
                idx++;
            }

			this.OidClm = col;
			this.Field[this.OidClm] = DB_FIELD_INT;
            if (row > 0)
            {
				// sIdx becomes the start of the string section: one row's fixed-size bytes times
				// the row count, past the type codes. Example: columns SHORT and STRING with 3
				// rows give 2 bytes per row, so strings start 6 bytes after the last type byte.
				int sIdx = 0;
				// with use before_idx
				for( int i=0; i<col; i++ ){
                    switch (Field[i])
                    {
                        case DB_FIELD_SHORT:
                            sIdx += 2;
                            break;
                        case DB_FIELD_BYTE:
                            sIdx += 1;
                            break;
                        case DB_FIELD_STRING:
                            break;
                        case DB_FIELD_INT:
                            sIdx += 4;
                            break;
                    }
                }
				sIdx *= row;
				sIdx += idx;
				this.Data = new DbVal[row][];
                for (int i = 0; i < row; i++)
                {
					this.Data[i] = new DbVal[ col +1 ];
                }

                // Two cursors advance together: idx walks the fixed-size values while sIdx walks
                // the strings in the same row and column order.
                for (int r = 0; r < row; r++)
                {
                    // Each row's load-order cell gets the next OID, so rows are numbered 0, 1, 2
                    // in file order.
                    Data[r][col].mInt = OID;
                    OID++;
                    for (int c = 0; c < col; c++)
                    {
                        switch (this.Field[c])
                        {
                            case DB_FIELD_SHORT:
                                this.Data[r][c].mInt = DataConv.byteToShort(data, idx);
                                idx += 2;
                                break;
                            case DB_FIELD_BYTE:
                                Data [r] [c].mInt = (int)data [idx];
                                idx ++;
                                break;
                            case DB_FIELD_STRING:
								// A leading zero byte means an empty string; otherwise scan to the
								// next zero byte and decode the bytes before it as UTF-8. sIdx
								// then skips the terminator for the next string cell.
								int strEnd = sIdx;
                                if (data [sIdx] == 0) { 
									Data [r] [c].mStr = string.Empty; 
								} else {
									do {
										strEnd++;
									}
									while (data [strEnd] != '\0');
									this.Data[r][c].mStr = System.Text.Encoding.UTF8.GetString(data, sIdx, strEnd - sIdx);
								}
								sIdx = strEnd+1;
                                break;
                            case DB_FIELD_INT:
                                this.Data[r][c].mInt = DataConv.byteToInt(data, idx);
                                idx += 4;
                                break;
                        }
                    }
                }
            }
			else
            {
				// A zero or negative row count leaves no rows but keeps Field, so the column
				// layout is still known.
				this.Data = null;
				this.Count = 0;
            }
		}
		else {
			ret = false;
		}
		return ret;
	}

	//output, return of byte[]
	//整合byte加以返还
	public byte[] getData() {
		// Writes the layout load reads: header, type codes, fixed-size values row by row, then
		// every string with a zero terminator. Field.Length - 1 leaves out the load-order column,
		// so OIDs are renumbered on the next load. Any exception, such as Field being unset, makes
		// it return null.
		byte[] ret = null;
		ByteArrayOutputStream os = null;
		byte[] tmp = null;
		try {
			os = new ByteArrayOutputStream();
			tmp = new byte[4];
			// Counts are written as their low 16 bits, little-endian, matching byteToShort on
			// load.
			DataConv.shortToByte(ref tmp, 0, this.Field.Length - 1);
			os.write(tmp,0,2);
			
			DataConv.shortToByte(ref tmp, 0, count);
			os.write( tmp,0,2 );

            for (int i = 0; i < (this.Field.Length - 1); i++)
            {
                os.write((byte)(Field[i] & 0xff));
            }
            // STRING columns write nothing here; their text goes into the trailing section so
            // fixed-size values stay at computable offsets.
            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < (this.Field.Length - 1); j++)
                {
                    switch (Field[j])
                    {
                        case DB_FIELD_SHORT:
                            DataConv.shortToByte(ref tmp, 0, Data[i][j].mInt);
                            os.write(tmp, 0, 2);
                            break;
                        case DB_FIELD_BYTE:
                            os.write((byte)(Data[i][j].mInt & 0xff));
                            break;
                        case DB_FIELD_INT:
                            DataConv.intToByte(ref tmp, 0, Data[i][j].mInt);
                            os.write(tmp, 0, 4);
                            break;
                    }
                }
            }

            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < (this.Field.Length - 1); j++)
                {
                    if (Field[j] == DB_FIELD_STRING)
                    {
                        // A null string writes only the terminator, so it reloads as an empty
                        // string.
                        if (Data[i][j].mStr != null)
                        {
                            byte[] str = System.Text.Encoding.UTF8.GetBytes(Data[i][j].mStr);
                            os.write(str, 0, str.Length);
                        }
                        os.write((byte)0);
                    }
                }
            }
			ret = os.toByteArray(); 
		} catch (System.Exception e) {
			ret = null; //for safty?
		} finally {
			if(os != null){
				try{
					os.close();
				}	catch (System.Exception e){;}
			}
			tmp = null;
		}
		return ret;
    }
	
	///<summary>
	/// save to name file, 
	///</summary>
	public bool save(string name) {
		// FileMode.Create replaces any existing file; returns false if serialising fails or the
		// file cannot be written.
		byte[] data = getData();
		bool ret = (data != null);
		if(ret) {
			System.IO.FileStream fs = null;
			try {
				fs = new System.IO.FileStream(name, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				fs.Write(data,0,data.Length);
				ret = true;
			} catch (Exception e) {
				ret = false;
			} finally {
				if(fs != null){
					fs.Close();
				}
				fs = null;
			}
		}
		return ret;
	}
	
	public void printDebug(string name) {
	}

	//info struct.
	private struct DbVal {
		/// <summary>
		/// One cell: mInt holds SHORT, BYTE, INT and load-order values, mStr holds STRING values.
		/// </summary>
		public int mInt;
		public string mStr;
	}

	//java inter class.
	private class DataConv {
		public DataConv() { ; }
		
		/// <summary>
		/// Any parse failure returns 0, which cannot be told apart from a parsed "0".
		/// </summary>
		public static int stringToInt(string s){
			try { 
				return int.Parse(s);
			} catch(Exception e){
				return 0;
			}
		}
		
		public static Int64 stringToLong(string s){
			try { 
				return Int64.Parse(s);
			} catch(Exception e){
				return 0;
			}
		}
		
		public static int byteToShort(byte[] data, int idx) {
            // Reads two little-endian bytes as a signed 16-bit value by placing them in the top
            // half of an int and shifting right to extend the sign. Example: 0x34, 0x12 gives
            // 0x1234; 0xFF, 0xFF gives -1.
            int ret = (((int)data[idx++]) & 0xff) << 16;
            ret |= (((int)data[idx++]) & 0xff) << 24;
            return (ret >> 16);
		}
		
		public static int byteToUShort(byte[] data, int idx) {
			// Unsigned counterpart of byteToShort: 0xFF, 0xFF gives 65535.
			int ret = (int)data[idx++];
			ret |= (data[idx++] & 0xff) <<  8;
			return ret;
		}
		
		public static int shortToByte(ref byte[] data, int idx, int value){
			// Writes the low 16 bits little-endian and returns the index after them; 40000 is
			// stored as 0x40, 0x9C and reads back through byteToShort as -25536.
			data[idx++] = (byte) ( (value      ) & 0xff); 
			data[idx++] = (byte) ( (value >>  8) & 0xff); 
			return idx;
		}
		
		public static byte[] shortToByte(int value){
			byte[] data = new byte[2];
			int idx = 0;
			data[idx++] = (byte) ( (value      ) & 0xff); 
			data[idx++] = (byte) ( (value >>  8) & 0xff); 
			return data;
		}
		
		
		public static int byteToInt(byte[] data, int idx) {
			// Four little-endian bytes into an int; the top byte lands in the sign bit, so four
			// 0xFF bytes give -1.
			int ret = (int)data[idx++];
			ret |= (((int)data[idx++]) & 0xff) <<  8;
			ret |= (((int)data[idx++]) & 0xff) << 16;
			ret |= (((int)data[idx++]) & 0xff) << 24;
			return ret;
		}
		
		public static int intToByte(ref byte[] data, int idx, int value){
			// Inverse of byteToInt; returns the index after the four bytes.
			data[idx++] = (byte) ( (value      ) & 0xff); 
			data[idx++] = (byte) ( (value >>  8) & 0xff); 
			data[idx++] = (byte) ( (value >> 16) & 0xff); 
			data[idx++] = (byte) ( (value >> 24) & 0xff); 
			return idx;
		}
		
		public static byte[] intToByte(int value){
			byte[] data = new byte[4];
			int idx=0;
			data[idx++] = (byte) ( (value      ) & 0xff); 
			data[idx++] = (byte) ( (value >>  8) & 0xff); 
			data[idx++] = (byte) ( (value >> 16) & 0xff); 
			data[idx++] = (byte) ( (value >> 24) & 0xff); 
			return data;
		}
		
    }

	//use here DataConv byte[] <--list<byte>-- byte;
	private class ByteArrayOutputStream {
		/// <summary>
		/// Created on the first write and null until then.
		/// </summary>
		private List<byte> mBuff;
		public ByteArrayOutputStream() { mBuff=null;}
		/// <summary>
		/// Clears and drops the buffer; a later write starts a new empty one.
		/// </summary>
		public void close() { 
			if (mBuff!=null){ mBuff.Clear(); }
			mBuff = null;
		}
		
        public void write(byte b){ 
            if( mBuff==null ){ mBuff = new List<byte>(); }
            mBuff.Add( b );
        }//入力値を <byte data> から突っ込む用.
        /// <summary>
        /// Copies bs[s] up to but not including bs[e]; e is an end index, not a length, which
        /// matches the callers because they always pass s = 0.
        /// </summary>
        public void write(byte[] bs, int s, int e){
            if( mBuff==null ){ mBuff = new List<byte>(); }
            for(int i = s; i < e; i++){ mBuff.Add(bs[i]); } 
		}//入力値を <byte data> から突っ込む用.

		//byte配列化して返す
		public byte[] toByteArray() {
			// Returns a new array copy; the buffer must have received at least one write.
			return this.mBuff.ToArray();
		}
		public int Count {
			get { return mBuff.Count;}
		}
	}
}
