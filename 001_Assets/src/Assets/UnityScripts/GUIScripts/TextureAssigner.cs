/*
 * Picks a texture tier once from the screen height, then loads textures for numbered scenery sets
 * onto objects set through public fields. Start compares Screen.height with 1000, loads the
 * stinkyMat and sky textures for the chosen tier, and stores the result in highQuality.
 * AssignTex(n) reads that flag and, for n from 1 to 9, loads one backdrop, one transition and one
 * foreground texture from Resources onto the fields carrying that number, then sets each
 * material's texture scale. Start must run before AssignTex for the tier to take effect, and the
 * flag is all the two methods share.
 */
using System;
//====--------------====--------------====--------------====--------------====--------------
// This class is our way of determining whether the player's device is a high quality
// (a.k.a. retina) device or not. There are a LOT of higher quality textures in this game,
// so we dynamically assign them based on whether the player has a high quality device. If
// the player has a low quality device, then obviously the textures aren't going to be as
// crisp, but we keep the textures at a smaller size for these devices thus improving
// loading times significantly.
//====--------------====--------------====--------------====--------------====--------------

	[System.Serializable]
	public class TextureAssigner : UnityEngine.MonoBehaviour
	{

//====--------------====--------------====--------------====--------------====--------------
// All the background spaces
//====--------------====--------------====--------------====--------------====--------------

		public UnityEngine.GameObject backSky = null;
		/// <summary>
		/// The three cave, three city and three hell backdrop fields are filled by AssignTex cases
		/// 1 to 3, 4 to 6 and 7 to 9 in that order, while backSky is touched only by Start. Each
		/// field starts null and is dereferenced without a check, so it must be assigned in the
		/// Inspector before the case that uses it runs, or a NullReferenceException is thrown.
		/// </summary>
		public UnityEngine.GameObject backCave1 = null;
		public UnityEngine.GameObject backCave2 = null;
		public UnityEngine.GameObject backCave3 = null;
		public UnityEngine.GameObject backCity1 = null;
		public UnityEngine.GameObject backCity2 = null;
		public UnityEngine.GameObject backCity3 = null;
		public UnityEngine.GameObject backHell1 = null;
		public UnityEngine.GameObject backHell2 = null;
		public UnityEngine.GameObject backHell3 = null;

//====--------------====--------------====--------------====--------------====--------------
// All the transitional spaces
//====--------------====--------------====--------------====--------------====--------------
		
		public UnityEngine.GameObject trans1 = null;
		/// <summary>
		/// Each transN field is filled only by AssignTex(N), so the number in the name is the case
		/// number that textures it.
		/// </summary>
		public UnityEngine.GameObject trans2 = null;
		public UnityEngine.GameObject trans3 = null;
		public UnityEngine.GameObject trans4 = null;
		public UnityEngine.GameObject trans5 = null;
		public UnityEngine.GameObject trans6 = null;
		public UnityEngine.GameObject trans7 = null;
		public UnityEngine.GameObject trans8 = null;
		public UnityEngine.GameObject trans9 = null;

//====--------------====--------------====--------------====--------------====--------------
// All the foreground spaces
//====--------------====--------------====--------------====--------------====--------------

		public UnityEngine.GameObject foreTrans1 = null;
		/// <summary>
		/// Each foreTransN field is likewise filled only by AssignTex(N), and each case loads the
		/// same foreground path in both quality branches.
		/// </summary>
		public UnityEngine.GameObject foreTrans2 = null;
		public UnityEngine.GameObject foreTrans3 = null;
		public UnityEngine.GameObject foreTrans4 = null;
		public UnityEngine.GameObject foreTrans5 = null;
		public UnityEngine.GameObject foreTrans6 = null;
		public UnityEngine.GameObject foreTrans7 = null;
		public UnityEngine.GameObject foreTrans8 = null;
		public UnityEngine.GameObject foreTrans9 = null;

//====--------------====--------------====--------------====--------------====--------------
// The main player's material that we're changing
//====--------------====--------------====--------------====--------------====--------------
		
		// The robot's material originally has the standard quality texture
		public UnityEngine.GameObject stinkyMat = null;
		/// <summary>
		/// Written only by Start and read by AssignTex. It keeps its false initial value until
		/// Start runs, so any AssignTex call made earlier takes the low-quality branch.
		/// </summary>
		private bool highQuality = false;

//====--------------====--------------====--------------====--------------====--------------
// Assign the robot material standard/high quality texture based off whether the device
// is high quality or not.
//====--------------====--------------====--------------====--------------====--------------

		public virtual void Start ()
		{

			// Checking to see if the device is high quality
			// If it isn't, then we assign the standard quality textures straight away
			if( UnityEngine.Screen.height < 1000 )
			{

				// Low tier is chosen when Screen.height is strictly under 1000: a 960-pixel-high
				// screen lands here, while exactly 1000 goes to the else branch. Reading
				// renderer.material gives this renderer its own material instance, so other
				// objects that share the original material keep their texture.
				stinkyMat.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Sprites/stinky2", typeof( UnityEngine.Texture2D ) );

				// If the path is not found under a Resources folder, Load returns null and the sky
				// material is left with no main texture instead of failing at this line.
				backSky.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/sky_back2", typeof( UnityEngine.Texture2D ) );
				// A scale of (1, 0.5) maps the full texture width but only half its height onto
				// the sky. Both branches set the same value, so only the texture file differs
				// between tiers.
				backSky.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.5f );

				// Stored so that every later AssignTex call picks the backdrop paths ending in 2
				// without reading the screen height again.
				highQuality = false;

			}
			// If the device is high quality, assign the high quality textures
			else
			{

				// High tier loads the files whose names lack the trailing 2, so stinky1 here
				// against stinky2 in the low branch.
				stinkyMat.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Sprites/stinky1", typeof( UnityEngine.Texture2D ) );

				backSky.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/sky_back", typeof( UnityEngine.Texture2D ) );
				backSky.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.5f );

				// Nothing else in the class writes this flag, so AssignTex keeps using the
				// high-quality backdrop paths for the rest of this component's life.
				highQuality = true;
			}

		}

		// All these functions/methods let us assign the textures to the background/transition/foreground
		// depending on whether the device is high or low quality
		public virtual void AssignTex( int backNum )
		{
			// If the device is high quality
			if( highQuality )
			{
				// Each case N from 1 to 9 textures one backdrop, transN and foreTransN. Any number
				// outside 0 to 9 matches no case and the method does nothing, since there is no
				// default; calling the same number again just reloads and reassigns the same
				// textures.
				switch (backNum)
				{
					#region backgrounds and transitions

					// Number 0 changes nothing. The only backdrop field not covered by cases 1 to
					// 9 is backSky, which Start has already textured.
					case 0:
						break;
					case 1:

						// Backdrops get a y scale of 0.65 in cases 1 to 8, mapping 65 percent of
						// the texture height onto the object; only case 9 differs.
						backCave1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/cave1_back", typeof( UnityEngine.Texture2D ) );
						backCave1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						// The transition path is the same in both branches, so the tier only
						// changes which backdrop file is loaded. A y scale of 0.997 maps slightly
						// less than the full texture height; case 9 uses 0.7 instead.
						trans1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_1_back", typeof( UnityEngine.Texture2D ) );
						trans1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						// The foreground y scale is 0.99 in every case of both branches.
						foreTrans1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_1_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 2:

						// backCave2 is loaded from the cave3 file here and backCave3 from cave4 in
						// case 3, so field numbers and file numbers differ. Any path change here
						// has to be matched in the low branch, which uses the same names with a
						// trailing 2.
						backCave2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/cave3_back", typeof( UnityEngine.Texture2D ) );
						backCave2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_back", typeof( UnityEngine.Texture2D ) );
						trans2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 3:

						backCave3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/cave4_back", typeof( UnityEngine.Texture2D ) );
						backCave3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_3_back", typeof( UnityEngine.Texture2D ) );
						trans3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						// Cases 3 through 8 all reuse the trans_2_fore file for their foreground,
						// so editing that one texture changes seven foreground layers at once,
						// counting case 2.
						foreTrans3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 4:

						backCity1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/city1_back", typeof( UnityEngine.Texture2D ) );
						backCity1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans4.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_4_back", typeof( UnityEngine.Texture2D ) );
						trans4.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans4.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans4.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 5:

						backCity2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/city2_back", typeof( UnityEngine.Texture2D ) );
						backCity2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						// Cases 5 to 8 share the trans_5_back transition texture, so that file
						// shows on trans5 through trans8.
						trans5.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans5.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans5.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans5.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 6:

						backCity3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/city3_back", typeof( UnityEngine.Texture2D ) );
						backCity3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans6.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans6.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans6.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans6.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 7:
						
						backHell1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/lava_back", typeof( UnityEngine.Texture2D ) );
						backHell1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans7.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans7.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans7.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans7.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 8:

						backHell2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/hell1_back", typeof( UnityEngine.Texture2D ) );
						backHell2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans8.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans8.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans8.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans8.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 9:

						// Set 9 is the only one with its own scales. A backdrop y scale of 1.2
						// spans more than one texture height, so the texture's wrap mode decides
						// what fills the extra part.
						backHell3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/hell2_back", typeof( UnityEngine.Texture2D ) );
						backHell3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 1.2f );

						// Both transition layers in this case load trans_10 files, and trans9 is
						// the only transition scaled to 0.7 in y.
						trans9.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_10_back", typeof( UnityEngine.Texture2D ) );
						trans9.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.7f );
						
						foreTrans9.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_10_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans9.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );
						
						break;



					#endregion
				}
			}
			// If the device is low quality
			else
			{
				// Mirrors the high-tier switch case for case, with the same scales and the same
				// transition and foreground paths; only the backdrop path gains a trailing 2, so
				// case 1 loads cave1_back2 instead of cave1_back.
				switch (backNum)
				{
//====--------------====--------------====--------------====--------------====--------------
// Backgrounds and Transitions
//====--------------====--------------====--------------====--------------====--------------

					case 0:
						// Returning here ends the method just as the break does in the high
						// branch, because nothing follows the switch statement.
						return;
					case 1:

						// Low-tier backdrops are the files with the trailing 2. If one is missing
						// from Resources, Load returns null and that backdrop renders without a
						// texture, while its transition and foreground still load.
						backCave1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/cave1_back2", typeof( UnityEngine.Texture2D ) );
						backCave1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_1_back", typeof( UnityEngine.Texture2D ) );
						trans1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_1_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 2:

						// As in the high branch, backCave2 takes the cave3 file, here in its
						// cave3_back2 form.
						backCave2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/cave3_back2", typeof( UnityEngine.Texture2D ) );
						backCave2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_back", typeof( UnityEngine.Texture2D ) );
						trans2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 3:

						backCave3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/cave4_back2", typeof( UnityEngine.Texture2D ) );
						backCave3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_3_back", typeof( UnityEngine.Texture2D ) );
						trans3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 4:

						backCity1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/city1_back2", typeof( UnityEngine.Texture2D ) );
						backCity1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans4.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_4_back", typeof( UnityEngine.Texture2D ) );
						trans4.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans4.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans4.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 5:

						backCity2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/city2_back2", typeof( UnityEngine.Texture2D ) );
						backCity2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans5.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans5.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans5.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans5.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 6:

						backCity3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/city3_back2", typeof( UnityEngine.Texture2D ) );
						backCity3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						// trans6 reuses trans_5_back in this branch too, matching case 6 of the
						// high switch.
						trans6.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans6.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans6.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans6.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 7:
						
						backHell1.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/lava_back2", typeof( UnityEngine.Texture2D ) );
						backHell1.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans7.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans7.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans7.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans7.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 8:

						backHell2.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/hell1_back2", typeof( UnityEngine.Texture2D ) );
						backHell2.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.65f );

						trans8.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_5_back", typeof( UnityEngine.Texture2D ) );
						trans8.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.997f );
						
						foreTrans8.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_2_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans8.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
					case 9:

						// hell2_back2 keeps the 1.2 backdrop scale of the high branch, so the
						// smaller file covers the same share of the object as the larger one.
						backHell3.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Backdrops/hell2_back2", typeof( UnityEngine.Texture2D ) );
						backHell3.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 1.2f );

						trans9.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_10_back", typeof( UnityEngine.Texture2D ) );
						trans9.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.7f );
						
						// Last case: the foreground scale stays at 0.99 whatever the tier, so only
						// the backdrop file differs from case 9 of the high switch.
						foreTrans9.renderer.material.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load( "Transitions/trans_10_fore", typeof( UnityEngine.Texture2D ) );
						foreTrans9.renderer.material.mainTextureScale = new UnityEngine.Vector2( 1f, 0.99f );

						break;
				}
			}
		}
	}
