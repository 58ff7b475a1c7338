/*
 * Draws a non-negative integer as a row of digit sprites, lowest digit rightmost, built and reused
 * under a child root named SpriteRootName. Awake finds that root or creates digit sprites through
 * GenerateSprite; the Generate context menu rebuilds them. Setting value calls UpdateSprite, which
 * splits the number into digits with modulo 10. It picks each sprite from spriteNames by digit and
 * places each one further left. Leftover sprites are then zero-filled or hidden, and the root is
 * shifted for the pivot.
 */
using UnityEngine;

namespace Framework {
	public class UIImageNum : MonoBehaviour
    {
    	public const string SpriteRootName = "iroot";
        public UIWidget.Pivot pivot = UIWidget.Pivot.Right;

		/// <summary>
		/// Sprite names for the digits 0 to 9, indexed by the digit value, so all ten entries are
		/// needed.
		/// </summary>
		public string[] spriteNames = new string[10];
		public int digit = 5;
		public int depth;
		public bool zeroFill;
        public int defaultValue;
        public int fixedWidth;
        public UIAtlas atlas;

        private UISprite[] spriteList;
        private GameObject mNumRoot;
        private int mValue;

        public int value
        {
        	get {
        		return mValue;
        	}
        	set {
        		if( mValue == value ) return;
        		mValue = value;
        		UpdateSprite();
        	}
        }

		[ContextMenu("Generate")]
		void Generate()
		{
			mNumRoot = gameObject.FindChildRecursion( SpriteRootName );
			if( mNumRoot != null )
			{
				DestroyImmediate( mNumRoot );
			}
			GenerateSprite();
		}

		void Awake() {

			mNumRoot = gameObject.FindChildRecursion( SpriteRootName );

			if( mNumRoot == null ) {
				GenerateSprite();
			} else {
				// Children found here are used in hierarchy order, with index 0 drawing the ones
				// digit.
				spriteList = mNumRoot.GetComponentsInChildren<UISprite>();
				value = defaultValue;
			}
		}

		/// <summary>
		/// Draws the initial state, which the value setter skips when defaultValue is 0.
		/// </summary>
		void Start() {
			UpdateSprite();
		}

		private void GenerateSprite() {
			mNumRoot = NGUITools.AddChild( gameObject );
			mNumRoot.name = SpriteRootName;

			// The digit count sets how many places can ever be drawn.
			spriteList = new UISprite[digit];
			// 桁数分のスプライトを生成し、
			// 適切なスプライトを適切な位置に表示するようにする
			for( int i=0; i<spriteList.Length; i++ ) {
				UISprite sprite = NGUITools.AddChild<UISprite>( mNumRoot );
				sprite.depth = depth;
                sprite.atlas = atlas;
				sprite.spriteName = string.Empty;
				sprite.enabled = false;

                spriteList[i] = sprite;
			}
            value = defaultValue;
			// The setter returns early when defaultValue equals the current value, so the sprites
			// are drawn directly here as well.
			UpdateSprite();
		}

        private void UpdateSprite() {
        	int posX = 0;

			int rest = mValue;
			int i=0;
			// 数字文字列をセット
			do {
				// Digits come lowest first: 305 puts "5" in sprite 0, "0" in sprite 1 and "3" in
				// sprite 2, each further left.
				int digitValue = rest%10;
				UISprite sprite = spriteList[i];

				sprite.enabled = true;
				sprite.spriteName = spriteNames[digitValue];
				sprite.MakePixelPerfect();
                posX -= fixedWidth > 0 ? fixedWidth : sprite.width;

                var localPos = sprite.transform.localPosition;
                localPos.x = posX;
                sprite.transform.localPosition = localPos;

				rest = rest/10;
				++i;
			} while( rest > 0 && i < spriteList.Length );

			// 余り画像は描画しないか、0で埋める
			for( int n=i; n<spriteList.Length; ++n ) {
				
				// With zeroFill, 305 and 5 digits shows 00305, and the padding counts toward the
				// width used for the pivot. Without it, the extra sprites are hidden but keep
				// their last sprite name.
				if( zeroFill ){
					UISprite sprite = spriteList[n];
					
					sprite.enabled = true;
					sprite.spriteName = spriteNames[0];
					sprite.MakePixelPerfect();
					posX -= fixedWidth > 0 ? fixedWidth : sprite.width;
					
					var localPos = sprite.transform.localPosition;
					localPos.x = posX;
					sprite.transform.localPosition = localPos;
				}else{
					spriteList[n].enabled = false;
				}
			}

			var pivotPos = mNumRoot.transform.localPosition;
			// posX is minus the drawn width: left pivots shift the root right by all of it, center
			// pivots by half, and right pivots leave it at 0.
			if (pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.BottomLeft) {
				pivotPos.x = -posX;
			}else if (pivot == UIWidget.Pivot.Center || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.Bottom) {
				pivotPos.x = -posX/2;
			}else
			{
				pivotPos.x = 0;
			}
			mNumRoot.transform.localPosition = pivotPos;

        }
    }
}
