/*
 * Draws a short string as a row of atlas sprites, one sprite per character, laid out leftward from
 * the root's origin. A child root named SpriteRootName holds len sprites. Awake reuses that root
 * when present or builds it through GenerateSprite, and the Generate context menu rebuilds it.
 * Setting value truncates it to len characters and calls updateSprite. That method picks each
 * sprite by the character itself, positions it, hides the unused sprites and shifts the root for
 * the chosen pivot.
 */
using UnityEngine;

namespace Framework {
	public class UIImageLabel : MonoBehaviour {
		public const string SpriteRootName = "iroot";
		public UIWidget.Pivot pivot = UIWidget.Pivot.Right;

		public int depth;
		public int len = 5;
		public int fixedWidth;
		public string defaultValue = string.Empty;
		public UIAtlas atlas;

		private UISprite[] mSpriteList;
		private GameObject mStrRoot;
		private string mValue;

		public UISprite[] spriteList {
			get {
				return mSpriteList;
			}
			set {
				mSpriteList = value;
			}
		}

		public string value {
			get {
				return mValue;
			}
			set {
				// Equal text returns without redrawing, so a redraw of unchanged text has to call
				// updateSprite directly, as GenerateSprite does.
				if (mValue == value) return;
				mValue = value;
				// Keeps the first len characters: with len 5, "1234567" becomes "12345", which
				// also keeps the index in updateSprite within mSpriteList.
				if (mValue.Length >= len)
				{
					mValue = mValue.Substring(0, len);
				}
				updateSprite();
			}
		}

		[ContextMenu("Generate")]
		void Generate()
		{
			mStrRoot = gameObject.FindChildRecursion( SpriteRootName );
			if( mStrRoot != null )
			{
				// DestroyImmediate also works in edit mode, where this context menu can run and
				// Destroy cannot be used.
				DestroyImmediate( mStrRoot );
			}
			GenerateSprite();
		}

		void GenerateSprite(){
			mStrRoot = NGUITools.AddChild( gameObject );
			mStrRoot.name = SpriteRootName;

			mSpriteList = new UISprite[len];
			for( int i=0; i<mSpriteList.Length; i++ )
			{
				UISprite sprite = NGUITools.AddChild<UISprite>( mStrRoot );
				sprite.depth = depth;
				sprite.atlas = atlas;
				sprite.name = "Img" + i;
				sprite.spriteName = string.Empty;
				sprite.enabled = false;
				mSpriteList[i] = sprite;
			}
			value = defaultValue;
			updateSprite();
		}

		void Awake() {

			mStrRoot = gameObject.FindChildRecursion( SpriteRootName );

			if( mStrRoot == null ) {
				GenerateSprite();
			} else {
				// Child order decides which sprite draws which character; index 0 takes the last
				// character.
				spriteList = mStrRoot.GetComponentsInChildren<UISprite>();
			}
			value = defaultValue;
		}

		private void updateSprite() {

			int posX = 0;

			int i=0;
			// 文字列の末尾から順にセットされる
			// foreachした場合は動作が逆になるので注意
			for( i=0; i<mValue.Length; ++i )
			{
				UISprite sprite = mSpriteList[i];

				sprite.enabled = true;
				// Sprite i takes the i-th character from the end. With fixedWidth 10 and "AB",
				// sprite 0 shows "B" at x -10 and sprite 1 shows "A" at x -20.
				char c = mValue[ mValue.Length - i -1 ];
				// The atlas needs a sprite named after each character that can appear.
				sprite.spriteName = c.ToString();
				sprite.MakePixelPerfect();
				// A fixedWidth of 0 or less falls back to the sprite's own pixel-perfect width.
				posX -= fixedWidth > 0 ? fixedWidth : sprite.width;

				var localPos = sprite.transform.localPosition;
				localPos.x = posX;
				sprite.transform.localPosition = localPos;
			}

			for( int n=i; n<mSpriteList.Length; ++n ) {
				mSpriteList[n].enabled = false;
				// Clearing the name as well as disabling leaves an unused sprite blank if it is
				// enabled again.
				mSpriteList[n].spriteName = string.Empty;
			}

			var pivotPos = mStrRoot.transform.localPosition;
			// posX ends as minus the total width. Left pivots move the root right by the full
			// width (20 for "AB" above), center pivots by half of it with integer division, and
			// right pivots leave it at 0.
			if (pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.BottomLeft) {
				pivotPos.x = -posX;
			}else if (pivot == UIWidget.Pivot.Center || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.Bottom) {
				pivotPos.x = -posX/2;
			}else
			{
				pivotPos.x = 0;
			}
			mStrRoot.transform.localPosition = pivotPos;
		}
	}
}
