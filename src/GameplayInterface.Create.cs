/*
 * Builds the camera-space gameplay interface for the current stage: the minimap, the sunsphere
 * counter, online opponent labels, fade layers, stage intro texts, help pages, pause, game-over
 * and victory texts, 3D icons and the pause-menu buttons. Flat images are copies of the plane
 * loaded from Geometry/ModifiedPlane, texts are TextMesh objects built by hand, and 3D icons are
 * instantiated prefabs; most are parented, directly or through a container, to the object tagged
 * CameraInterface and put on TagLibrary.LAYER_INTERFACE. Many elements store an in and an out
 * local position in fields (some also a victory or last position), start at the out position with
 * material alpha 0, and are deactivated; nothing in this method shows them again. Layout forks on
 * PlayerState.Instance.gameMode, and stage content is chosen by PlayerState.Instance.indexStage
 * through StageSetting, AssetLibrary and LocalizationManager.
 */
using UnityEngine;
using Rewired;

public partial class GameplayInterface {
	/// <summary>
	/// Reads PlayerState.Instance, StageSetting.Instance and LocalizationManager.Instance, so
	/// gameMode, indexStage and difficulty must already hold their final values for the stage. The
	/// method only creates objects and assigns fields; it never destroys anything. A second call
	/// would therefore leave the first set of objects in the scene and point the fields at a new,
	/// duplicate set.
	/// </summary>
	public void CreateInterface(){
		// The loaded plane asset is only ever used as a template for GameObject.Instantiate below,
		// so every flat image is an independent copy. The Monoalphabet font is used only for the
		// numeric texts, the sunsphere count and the score; every other text takes its font from
		// LocalizationManager.
		GameObject tempPlane = (GameObject)Resources.Load("Geometry/ModifiedPlane");
		Font font = (Font)Resources.Load("Font/Monoalphabet");
		
		// Precondition: an object tagged CameraInterface must exist and carry a Camera component.
		// FindGameObjectWithTag returns null when nothing has the tag, and the first use of its
		// transform would then throw. Its Camera is passed to every CalculatePosition call in this
		// method.
		GameObject tempCameraInterface = GameObject.FindGameObjectWithTag("CameraInterface");
		
		// mapScale starts at 1 here. The map's own localScale is computed separately from the
		// screen width further down.
		mapScale = 1.0f;
		
		// The dock is a plane copy with its own material. Euler(180, 0, 90) is the rotation given
		// to most flat planes in this method that sit directly under the camera, including the
		// map, the black layers, the help images and the checkboxes.
		sunsphereDock = GameObject.Instantiate(tempPlane);
		sunsphereDock.name = "SunsphereDock";
		sunsphereDock.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/SunsphereDock");
		sunsphereDockTransform = sunsphereDock.transform;
		sunsphereDockTransform.parent = tempCameraInterface.transform;
		sunsphereDockTransform.localRotation = Quaternion.Euler(180, 0, 90);
		// The scale is computed against the screen width, so the dock keeps the same proportion of
		// the width at any resolution. The two values 0.05 and 0.1 give it a 1:2 aspect before the
		// 90-degree roll.
		sunsphereDockTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.05f, 0.1f, 1.0f);
		
		sunsphereDock.layer = TagLibrary.LAYER_INTERFACE;
		
		// The out position is the in position shifted left by a fifth of the screen width. With
		// Screen.width = 1920 the offset is -0.2 × 1920 = -384 local units on x. The dock starts
		// at the out position, and the in position is only kept in a field.
		sunsphereDockInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.045f, 0.725f), tempCameraInterface.GetComponent<Camera>());
		sunsphereDockOutPosition = sunsphereDockInPosition + new Vector3(-0.2f, 0, 0) * Screen.width;
		sunsphereDockTransform.localPosition = sunsphereDockOutPosition;
		
		// The dock is deactivated with its material left at full opacity. Unlike most texts below,
		// its alpha is not zeroed.
		sunsphereDock.SetActive(false);
		
		
		// The counter text starts as "0", because the int 0 is concatenated with string.Empty.
		sunsphereNumber = new GameObject("SunsphereNumber");
		sunsphereNumberTextMesh = sunsphereNumber.AddComponent<TextMesh>();
		sunsphereNumberTextMesh.font = font;
		sunsphereNumberTextMesh.anchor = TextAnchor.MiddleCenter;
		sunsphereNumberTextMesh.text = 0 + string.Empty;
		
		// A TextMesh draws with whatever material sits on its MeshRenderer, so the font's own
		// material is assigned to render the glyph atlas of the Monoalphabet font.
		sunsphereNumber.GetComponent<Renderer>().material = font.material;
		
		Transform sunsphereNumberTransform = sunsphereNumber.transform;
		sunsphereNumberTransform.parent = tempCameraInterface.transform;
		// The number sits at x 0.0625 on the same row, 0.725, as the dock's in position at x
		// 0.045, so it lies just to the right of the docked image. It has no out position and is
		// placed at its final spot from the start.
		sunsphereNumberTransform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.0625f, 0.725f), tempCameraInterface.GetComponent<Camera>());
		sunsphereNumberTransform.localRotation = Quaternion.identity;
		// The 0.00475 factors are far smaller than the plane factors because TextMesh glyphs are
		// sized in font units, not as a unit plane.
		sunsphereNumberTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00475f, 0.00475f, 1.0f);
		
		sunsphereNumber.layer = TagLibrary.LAYER_INTERFACE;
		
		// Text renderers here have shadows, light probes and reflection probes turned off, so
		// lighting in the scene cannot tint or darken interface text. The same four settings are
		// repeated for almost every hand-built TextMesh below.
		sunsphereNumber.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		sunsphereNumber.GetComponent<Renderer>().receiveShadows = false;
		sunsphereNumber.GetComponent<Renderer>().useLightProbes = false;
		sunsphereNumber.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		sunsphereNumber.SetActive(false);
		
		
		// Map is an empty container. The minimap, the hero and opponent markers and the block root
		// are all parented to it, so moving or deactivating mapTransform carries all of them
		// together.
		map = new GameObject("Map");
		mapTransform = map.transform;
		mapTransform.parent = tempCameraInterface.transform;
		mapTransform.localRotation = Quaternion.Euler(180, 0, 90);
		mapTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 1.0f, 1.0f, 1.0f);
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			mapInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.225f, 0.915f), tempCameraInterface.GetComponent<Camera>());
			// In single or online play the map sits near the top-left, at x 0.225, and leaves
			// diagonally up and left. With width 1280 the offset is (-384, 384, 0). In local speed
			// race it is centred at x 0.5 and leaves straight up by the same 0.3 × width.
			mapOutPosition = mapInPosition + new Vector3(-0.3f, 0.3f, 0) * Screen.width;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			mapInPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.915f), tempCameraInterface.GetComponent<Camera>());
			mapOutPosition = mapInPosition + new Vector3(0, 0.3f, 0) * Screen.width;
		}
		
		mapTransform.localPosition = mapOutPosition;
		// The victory position is a third, mode-independent slot at the centre pair (0.5, 0.5),
		// separate from the in and out positions.
		mapVictoryPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.5f), tempCameraInterface.GetComponent<Camera>());
		
		// Map is deactivated while its children below are set active. They stay invisible until
		// the map itself is activated, because a child renders only when all of its parents are
		// active.
		map.SetActive(false);
		
		
		// The minimap plane sits at the map's origin with a 0.11 × 0.44 scale, a 1:4 strip. Its
		// position and rotation are local to the map, so they inherit the map's screen-width scale
		// and its roll.
		miniMap = GameObject.Instantiate(tempPlane);
		miniMap.name = "MiniMap";
		miniMap.GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniMap");
		miniMapTransform = miniMap.transform;
		miniMapTransform.parent = mapTransform;
		miniMapTransform.localPosition = Vector3.zero;
		miniMapTransform.localRotation = Quaternion.identity;
		miniMapTransform.localScale = new Vector3(0.11f, 0.44f, 1);
		
		miniMap.layer = TagLibrary.LAYER_INTERFACE;
		
		// These victory positions are in map-local units, not screen units. The out offset is
		// therefore tiny: with width 1920 it is -0.002 × 1920 = -3.84 on the map's local x.
		miniMapVictoryInPosition = new Vector3(0, 0, 6);
		miniMapVictoryOutPosition = miniMapVictoryInPosition + new Vector3(-0.002f, 0, 0) * Screen.width;
		
		// Reading renderer.material gives this object its own material instance. Changes made
		// through miniMapMaterial do not reach the shared GameplayInterface/MiniMap asset.
		miniMapMaterial = miniMap.GetComponent<Renderer>().material;
		
		miniMap.SetActive(true);
		
		
		// Single and online play get one hero marker, stored at index 0. Local speed race fills
		// two slots below. Other modes leave miniHero and miniHeroTransform unassigned.
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			miniHero = new GameObject[1];
			miniHeroTransform = new Transform[1];
			
			miniHero[0] = GameObject.Instantiate(tempPlane);
			miniHero[0].name = "MiniHero";
			miniHero[0].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniHero");
			miniHeroTransform[0] = miniHero[0].transform;
			miniHeroTransform[0].parent = mapTransform;
			miniHeroScreenRatioOffset = 0.19f;
			miniHeroTransform[0].localPosition = new Vector3(0, miniHeroScreenRatioOffset, 2);
			miniHeroTransform[0].localRotation = Quaternion.identity;
			miniHeroTransform[0].localScale = Vector3.one * 0.05f;
			
			miniHero[0].layer = TagLibrary.LAYER_INTERFACE;
			
			// The hero's victory in position sits at z 8, in front of the map at 6, and 0.18 below
			// the map's centre in map-local units.
			miniHeroVictoryInPosition = new Vector3(0, -0.18f, 8);
			// Built from miniMapVictoryInPosition, so the hero's victory out position is the map's
			// victory slot shifted up by 0.002 × Screen.width.
			miniHeroVictoryOutPosition = miniMapVictoryInPosition + new Vector3(0, 0.002f, 0) * Screen.width;
			
			miniHero[0].SetActive(true);
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			// Local speed race has one blue and one red marker. Both start at the same x and y;
			// only z differs, 2 against 2.1, so the two planes never share a depth when they
			// overlap.
			miniHero = new GameObject[2];
			miniHeroTransform = new Transform[2];
			
			miniHero[0] = GameObject.Instantiate(tempPlane);
			miniHero[0].name = "MiniHeroBlue";
			miniHero[0].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniHeroBlue");
			miniHeroTransform[0] = miniHero[0].transform;
			miniHeroTransform[0].parent = mapTransform;
			miniHeroScreenRatioOffset = 0.19f;
			miniHeroTransform[0].localPosition = new Vector3(0, miniHeroScreenRatioOffset, 2);
			miniHeroTransform[0].localRotation = Quaternion.identity;
			miniHeroTransform[0].localScale = Vector3.one * 0.05f;
			
			miniHero[0].layer = TagLibrary.LAYER_INTERFACE;
			
			miniHero[0].SetActive(true);
			
			
			miniHero[1] = GameObject.Instantiate(tempPlane);
			miniHero[1].name = "MiniHeroRed";
			miniHero[1].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniHeroRed");
			miniHeroTransform[1] = miniHero[1].transform;
			miniHeroTransform[1].parent = mapTransform;
			// The offset is written again with the same 0.19, so both local markers and the
			// opponent line up at one height.
			miniHeroScreenRatioOffset = 0.19f;
			miniHeroTransform[1].localPosition = new Vector3(0, miniHeroScreenRatioOffset, 2.1f);
			miniHeroTransform[1].localRotation = Quaternion.identity;
			miniHeroTransform[1].localScale = Vector3.one * 0.05f;
			
			miniHero[1].layer = TagLibrary.LAYER_INTERFACE;
			
			miniHero[1].SetActive(true);
		}
		
		
		// The opponent marker is placed 0.0045 to the right of the hero, at the shared height, and
		// is slightly smaller: 0.04 against 0.05.
		miniOpponent = GameObject.Instantiate(tempPlane);
		miniOpponent.transform.parent = mapTransform;
		miniOpponent.transform.localPosition = new Vector3(0.0045f, miniHeroScreenRatioOffset, 2);
		miniOpponent.transform.localRotation = Quaternion.identity;
		miniOpponent.transform.localScale = Vector3.one * 0.04f;
		
		miniOpponent.name = "MiniOpponent";
		miniOpponent.layer = TagLibrary.LAYER_INTERFACE;
		
		Renderer miniOpponentRenderer = miniOpponent.GetComponent<Renderer>();
		
		// The plane copy normally has a Renderer, so this check only protects the material setup.
		// The marker is created and positioned either way.
		if(miniOpponentRenderer != null){
			// The opponent reuses the MiniHero material. Because renderer.material returns a
			// per-object instance, the shader swap and the half-grey tint (0.5, 0.5, 0.5, 1) apply
			// only to this marker, not to the hero markers that share the asset.
			miniOpponentRenderer.material = Resources.Load("GameplayInterface/MiniHero") as Material;
			miniOpponentRenderer.material.shader = Shader.Find("TALSAZO/Texture Only Alpha Color Fogless");
			miniOpponentRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		}
		
		// Unlike the hero markers, the opponent starts inactive even inside the map, so it stays
		// hidden when the map is shown until something enables it.
		miniOpponent.SetActive(false);
		
		
		// MiniBlockRoot groups all minimap block planes under the map at an identity transform, so
		// the whole block layout can be moved as one unit through its own victory positions.
		miniBlockRoot = new GameObject("MiniBlockRoot");
		miniBlockRootTransform = miniBlockRoot.transform;
		miniBlockRootTransform.parent = map.transform;
		miniBlockRootTransform.localPosition = Vector3.zero;
		miniBlockRootTransform.localRotation = Quaternion.identity;
		miniBlockRootTransform.localScale = Vector3.one;
		
		miniBlockRootVictoryInPosition = new Vector3(0, 0, 6);
		// The block root's victory out position lies below its in position by 0.002 × Screen.width
		// map-local units. With width 1000 that is 2 units down.
		miniBlockRootVictoryOutPosition = miniBlockRootVictoryInPosition + new Vector3(0, -0.002f, 0) * Screen.width;
		
		miniBlockRoot.SetActive(true);
		
		// Precondition: TagLibrary.BLOCK_COUNT_Y_MINIMAP must be at least 20, because the loop
		// below indexes j up to 19. The small-block arrays need twice that, 40 rows, since their
		// row index reaches 2 × 19 + 1 = 39.
		miniBlock = new GameObject[2, TagLibrary.BLOCK_COUNT_Y_MINIMAP];
		miniBlockTransform = new Transform[2, TagLibrary.BLOCK_COUNT_Y_MINIMAP];
		
		// 30 matches the loop below: each of the 2 columns places 20 − 5 skipped = 15 blocks.
		miniBlockCount = 30;
		
		miniBlockSmall = new GameObject[4, TagLibrary.BLOCK_COUNT_Y_MINIMAP * 2];
		miniBlockSmallTransform = new Transform[4, TagLibrary.BLOCK_COUNT_Y_MINIMAP * 2];
		
		int linearIndex;
		int linearIndexY;
		
		// Two columns of 20 rows. Column 0 skips rows 0, 6, 10, 13 and 19, and column 1 skips rows
		// 3, 7, 9, 14 and 16. Skipped slots stay null in miniBlock, miniBlockTransform and the
		// matching four small-block slots, so code reading these arrays must allow for nulls.
		for(int i = 0; i < 2; i++){
			for(int j = 0; j < 20; j++){
				if(i == 0){
					if(j == 0 || j == 6 || j == 10 || j == 13 || j == 19){
						continue;
					}
				} else {
					if(j == 3 || j == 7 || j == 9 || j == 14 || j == 16){
						continue;
					}
				}
				
				miniBlock[i, j] = GameObject.Instantiate(tempPlane);
				miniBlock[i, j].name = "MiniBlock";
				miniBlock[i, j].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniBlock");
				miniBlockTransform[i, j] = miniBlock[i, j].transform;
				miniBlockTransform[i, j].parent = miniBlockRootTransform;
				// Spacing equals the block scale, 0.0175, so blocks touch edge to edge. Column 1,
				// row 4 lands at x = 0.015 + 0.0175 = 0.0325 and y = 0.1775 − 0.0175 × 4 = 0.1075,
				// with rows running downward as j grows.
				miniBlockTransform[i, j].localPosition = new Vector3(0.015f + i * 0.0175f, 0.1775f + -0.0175f * j, 1);
				miniBlockTransform[i, j].localRotation = Quaternion.identity;
				miniBlockTransform[i, j].localScale = Vector3.one * 0.0175f;
				
				miniBlock[i, j].layer = TagLibrary.LAYER_INTERFACE;
				
				// The large blocks start active. They are still hidden while the map container is
				// inactive.
				miniBlock[i, j].SetActive(true);
				
				
				// Each large block gets four half-size blocks in a 2 × 2 grid. localJ 0 → (2i,
				// 2j), 1 → (2i+1, 2j), 2 → (2i, 2j+1), 3 → (2i+1, 2j+1). For i = 1, j = 2 the
				// slots are (2,4), (3,4), (2,5) and (3,5).
				for(int localJ = 0; localJ < 4; localJ++){
					if(localJ == 0 || localJ == 2){
						linearIndex = i * 2;
					} else {
						linearIndex = i * 2 + 1;
					}
					
					if(localJ == 0 || localJ == 1){
						linearIndexY = j * 2;
					} else {
						linearIndexY = j * 2 + 1;
					}
					
					miniBlockSmall[linearIndex, linearIndexY] = GameObject.Instantiate(tempPlane);
					miniBlockSmall[linearIndex, linearIndexY].name = "MiniBlockSmall";
					miniBlockSmall[linearIndex, linearIndexY].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniBlock");
					miniBlockSmallTransform[linearIndex, linearIndexY] = miniBlockSmall[linearIndex, linearIndexY].transform;
					miniBlockSmallTransform[linearIndex, linearIndexY].parent = miniBlockRootTransform;
					// The small grid steps by 0.00875, half the large step. For i = 1 the small x
					// values are 0.0105 + 2 × 0.00875 = 0.028 and 0.03675, around the large
					// block's 0.0325. z 1.1 places them at a different depth from the large blocks
					// at z 1.
					miniBlockSmallTransform[linearIndex, linearIndexY].localPosition = new Vector3(0.0105f + linearIndex * 0.00875f, 0.1825f + -0.00875f * linearIndexY, 1.1f);
					miniBlockSmallTransform[linearIndex, linearIndexY].localRotation = Quaternion.identity;
					miniBlockSmallTransform[linearIndex, linearIndexY].localScale = Vector3.one * 0.00875f;
					
					miniBlockSmall[linearIndex, linearIndexY].layer = TagLibrary.LAYER_INTERFACE;
					
					// Small blocks start inactive, while the large blocks start active. Only one
					// of the two granularities is visible at first.
					miniBlockSmall[linearIndex, linearIndexY].SetActive(false);
				}
			}
		}
		
	
		// Three extra large-size blocks, parented to the block root and inactive. No local
		// position is set here, so each keeps whatever position it got when it was parented. The
		// matching isEnableFallRandomMiniBlock flag is set to true for every slot.
		fallRandomMiniBlock = new GameObject[3];
		fallRandomMiniBlockTransform = new Transform[3];
		isEnableFallRandomMiniBlock = new bool[3];
				
		for(int i = 0; i < 3; i++){
			fallRandomMiniBlock[i] = GameObject.Instantiate(tempPlane);
			fallRandomMiniBlock[i].name = "FallRandomMiniBlock";
			fallRandomMiniBlock[i].GetComponent<Renderer>().material = (Material)Resources.Load("GameplayInterface/MiniBlock");
			fallRandomMiniBlockTransform[i] = fallRandomMiniBlock[i].transform;
			fallRandomMiniBlockTransform[i].parent = miniBlockRootTransform;
			fallRandomMiniBlockTransform[i].localRotation = Quaternion.identity;
			fallRandomMiniBlockTransform[i].localScale = Vector3.one * 0.0175f;
			
			fallRandomMiniBlock[i].layer = TagLibrary.LAYER_INTERFACE;
			
			fallRandomMiniBlock[i].SetActive(false);
			isEnableFallRandomMiniBlock[i] = true;
		}
		
		
		//Online
		onlineOpponentAvatar = new GameObject("OnlineOpponentAvatar");
		// The avatar is an empty object with a SpriteRenderer, placed top-left at (0.02, 0.72)
		// under the camera. No sprite is assigned here.
		onlineOpponentAvatar.transform.parent = tempCameraInterface.transform;
		onlineOpponentAvatar.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.02f, 0.72f), tempCameraInterface.GetComponent<Camera>());
		onlineOpponentAvatar.layer = TagLibrary.LAYER_INTERFACE;
		onlineOpponentAvatar.AddComponent<SpriteRenderer>();
		onlineOpponentAvatar.SetActive(false);
		
		
		onlineOpponentName = new GameObject("OnlineOpponentName");
		onlineOpponentName.transform.parent = tempCameraInterface.transform;
		// The name text is scaled against the screen width, like the status and headline below.
		onlineOpponentName.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0019599998f, 0.0019599998f, 1.0f);
		onlineOpponentName.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.072f, 0.762f), tempCameraInterface.GetComponent<Camera>());
		onlineOpponentName.layer = TagLibrary.LAYER_INTERFACE;
		
		// The opponent name uses the logographic font from LocalizationManager, while the status
		// line below uses the selected-language font.
		TextMesh onlineOpponentNameTextMesh = onlineOpponentName.AddComponent<TextMesh>();
		// The name is anchored LowerLeft at y 0.762 and the status UpperLeft at y 0.757, both at x
		// 0.072. The name therefore grows upward and the status downward from nearly the same
		// line, stacking the two texts.
		onlineOpponentNameTextMesh.anchor = TextAnchor.LowerLeft;
		onlineOpponentNameTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
		
		Renderer onlineOpponentNameRenderer = onlineOpponentName.GetComponent<Renderer>();
		
		if(onlineOpponentNameRenderer != null){
			// The renderer takes the material of whichever font was just assigned, so glyphs from
			// the logographic font's atlas render correctly.
			onlineOpponentNameRenderer.material = onlineOpponentNameTextMesh.font.material;
			
			onlineOpponentNameRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			onlineOpponentNameRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			onlineOpponentNameRenderer.receiveShadows = false;
			onlineOpponentNameRenderer.useLightProbes = false;
		}
		
		// The outline object returned by CreateTextOutline is kept in a field. It is built with
		// 0.2 and the same grey (0.4, 0.4, 0.4) used by the hand-built outlines further down.
		onlineOpponentNameOutline = CreateTextOutline(onlineOpponentName, 0.2f, new Color(0.4f, 0.4f, 0.4f));
		
		// The name is deactivated only after the outline is created, so the outline is built while
		// the name object is still active.
		onlineOpponentName.SetActive(false);
		
		
		onlineOpponentStatus = new GameObject("OnlineOpponentStatus");
		onlineOpponentStatus.transform.parent = tempCameraInterface.transform;
		onlineOpponentStatus.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00231f, 0.00231f, 1.0f);
		onlineOpponentStatus.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.072f, 0.757f), tempCameraInterface.GetComponent<Camera>());
		onlineOpponentStatus.layer = TagLibrary.LAYER_INTERFACE;
		
		TextMesh onlineOpponentStatusTextMesh = onlineOpponentStatus.AddComponent<TextMesh>();
		onlineOpponentStatusTextMesh.anchor = TextAnchor.UpperLeft;
		onlineOpponentStatusTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		
		Renderer onlineOpponentStatusRenderer = onlineOpponentStatus.GetComponent<Renderer>();
		
		if(onlineOpponentStatusRenderer != null){
			onlineOpponentStatusRenderer.material = onlineOpponentStatusTextMesh.font.material;
			
			onlineOpponentStatusRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			onlineOpponentStatusRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			onlineOpponentStatusRenderer.receiveShadows = false;
			onlineOpponentStatusRenderer.useLightProbes = false;
		}
		
		onlineOpponentStatusOutline = CreateTextOutline(onlineOpponentStatus, 0.2f, new Color(0.4f, 0.4f, 0.4f));
		
		onlineOpponentStatus.SetActive(false);
		
		
		// The online headline sits bottom-left at (0.02, 0.04). Its LowerLeft anchor means longer
		// text grows right and up from that corner.
		onlineHeadline = new GameObject("OnlineHeadline");
		onlineHeadline.transform.parent = tempCameraInterface.transform;
		onlineHeadline.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1.0f);
		onlineHeadline.transform.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.02f, 0.04f), tempCameraInterface.GetComponent<Camera>());
		onlineHeadline.layer = TagLibrary.LAYER_INTERFACE;
		
		TextMesh onlineHeadlineTextMesh = onlineHeadline.AddComponent<TextMesh>();
		onlineHeadlineTextMesh.anchor = TextAnchor.LowerLeft;
		onlineHeadlineTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
		
		Renderer onlineHeadlineRenderer = onlineHeadline.GetComponent<Renderer>();
		
		if(onlineHeadlineRenderer != null){
			onlineHeadlineRenderer.material = onlineHeadlineTextMesh.font.material;
			
			onlineHeadlineRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			onlineHeadlineRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			onlineHeadlineRenderer.receiveShadows = false;
			onlineHeadlineRenderer.useLightProbes = false;
		}
		
		onlineHeadlineOutline = CreateTextOutline(onlineHeadline, 0.2f, new Color(0.4f, 0.4f, 0.4f));
		
		onlineHeadline.SetActive(false);
		
		//Effect
		blackLayer = GameObject.Instantiate(tempPlane);
		blackLayer.name = "BlackLayer";
		blackLayer.GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayer");
		Transform blackLayerTransform = blackLayer.transform;
		blackLayerTransform.parent = tempCameraInterface.transform;
		blackLayerTransform.localPosition = new Vector3(0, 0, 390);
		blackLayerTransform.localRotation = Quaternion.Euler(180, 0, 90);
		blackLayerTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 1.01f, 1.0f);
		
		blackLayer.layer = TagLibrary.LAYER_INTERFACE;
		
		// Alpha is zeroed on the layer's own material instance, so the layer starts fully
		// transparent and inactive. Any fade must raise the alpha and activate it.
		blackLayerMaterial = blackLayer.GetComponent<Renderer>().material;
		tempColor = blackLayerMaterial.color;
		tempColor.a = 0.0f;
		blackLayerMaterial.color = tempColor;
		
		blackLayer.SetActive(false);
		
		// Two side layers split the screen into halves, centred on the pairs x 0.25 and x 0.75.
		// Each takes 0.51 as its second scale value against the full layer's 1.01, so together
		// they slightly overlap at the middle.
		blackLayerSide = new GameObject[2];
		blackLayerSideMaterial = new Material[2];
		blackLayerSide[0] = GameObject.Instantiate(tempPlane);
		blackLayerSide[0].name = "BlackLayerSide1";
		// Both halves load the same Effect/BlackLayerSide material, but each reads back its own
		// instance into blackLayerSideMaterial, so their alphas can be changed independently.
		blackLayerSide[0].GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayerSide");
		Transform blackLayerSideTransform = blackLayerSide[0].transform;
		blackLayerSideTransform.parent = tempCameraInterface.transform;
		blackLayerSideTransform.localPosition = MultiresolutionUtility.CalculatePosition(396, new Vector2(0.25f, 0.5f), tempCameraInterface.GetComponent<Camera>());
		blackLayerSideTransform.localRotation = Quaternion.Euler(180, 0, 90);
		blackLayerSideTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 0.51f, 1.0f);
		
		blackLayerSide[0].layer = TagLibrary.LAYER_INTERFACE;
		
		blackLayerSideMaterial[0] = blackLayerSide[0].GetComponent<Renderer>().material;
		tempColor = blackLayerSideMaterial[0].color;
		tempColor.a = 0.0f;
		blackLayerSideMaterial[0].color = tempColor;
		
		blackLayerSide[0].SetActive(false);
		
		blackLayerSide[1] = GameObject.Instantiate(tempPlane);
		blackLayerSide[1].name = "BlackLayerSide2";
		blackLayerSide[1].GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayerSide");
		// The blackLayerSideTransform local from the first half is reused here for the second
		// half.
		blackLayerSideTransform = blackLayerSide[1].transform;
		blackLayerSideTransform.parent = tempCameraInterface.transform;
		blackLayerSideTransform.localPosition = MultiresolutionUtility.CalculatePosition(396, new Vector2(0.75f, 0.5f), tempCameraInterface.GetComponent<Camera>());
		blackLayerSideTransform.localRotation = Quaternion.Euler(180, 0, 90);
		blackLayerSideTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 0.51f, 1.0f);
		
		blackLayerSide[1].layer = TagLibrary.LAYER_INTERFACE;
		
		blackLayerSideMaterial[1] = blackLayerSide[1].GetComponent<Renderer>().material;
		tempColor = blackLayerSideMaterial[1].color;
		tempColor.a = 0.0f;
		blackLayerSideMaterial[1].color = tempColor;
		
		blackLayerSide[1].SetActive(false);
		
		
		// The stage number intro text is built with the selected-language font. Its anchor depends
		// on the mode: MiddleRight for single and online, MiddleCenter for local speed race.
		beginningStageNumber = new GameObject("BeginningStageNumber");
		TextMesh beginningStageNumberTextMesh = beginningStageNumber.AddComponent<TextMesh>();
		beginningStageNumberTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
				
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			beginningStageNumberTextMesh.anchor = TextAnchor.MiddleRight;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			beginningStageNumberTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		
		beginningStageNumberTextMesh.alignment = TextAlignment.Center;
		// indexStage is zero-based, so the displayed number is indexStage + 1. Index 0 substitutes
		// 1 into the localized "Stage" format string.
		beginningStageNumberTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), (PlayerState.Instance.indexStage + 1));
		beginningStageNumberTextMesh.color = Color.white;
		beginningStageNumber.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform transformBeginningStageNumber = beginningStageNumber.transform;
		transformBeginningStageNumber.parent = tempCameraInterface.transform;
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			// In single or online play the text's right edge sits at x 0.975 with the MiddleRight
			// anchor. In local play it is centred at x 0.5. Any other mode leaves the local
			// position at the origin.
			transformBeginningStageNumber.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.975f, 0.400f), tempCameraInterface.GetComponent<Camera>());
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			transformBeginningStageNumber.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.400f), tempCameraInterface.GetComponent<Camera>());
		}
		
		transformBeginningStageNumber.localRotation = Quaternion.identity;
		// The intro texts are scaled against the screen height, unlike the online labels above,
		// which use the width.
		transformBeginningStageNumber.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.009f, 0.009f, 1.0f);
		
		beginningStageNumber.layer = TagLibrary.LAYER_INTERFACE;
		
		beginningStageNumber.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageNumber.GetComponent<Renderer>().receiveShadows = false;
		beginningStageNumber.GetComponent<Renderer>().useLightProbes = false;
		beginningStageNumber.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		// Alpha is zeroed on the text's material instance. The object is deactivated and has no in
		// or out pair, so it appears in place.
		beginningStageNumberMaterial = beginningStageNumber.GetComponent<Renderer>().material;
		tempColor = beginningStageNumberMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNumberMaterial.color = tempColor;
		beginningStageNumber.SetActive(false);
		
		beginningStageNumberOutline = new GameObject("BeginningStageNumberOutline");
		TextMesh beginningStageNumberOutlineTextMesh = beginningStageNumberOutline.AddComponent<TextMesh>();
		beginningStageNumberOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		// The anchor is first set to MiddleRight and then reassigned by mode. A mode outside the
		// three handled keeps MiddleRight, unlike the main number text, which keeps the TextMesh
		// default.
		beginningStageNumberOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			beginningStageNumberOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			beginningStageNumberOutlineTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		
		beginningStageNumberOutlineTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), (PlayerState.Instance.indexStage + 1));
		beginningStageNumberOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		beginningStageNumberOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform transformBeginningStageNumberOutline = beginningStageNumberOutline.transform;
		// Parenting the outline to the number text makes it follow that text's position, scale and
		// activation. Its (0.3, −0.3, 0.2) offset is in the text's local units, putting it
		// slightly right, down and 0.2 further along z.
		transformBeginningStageNumberOutline.parent = beginningStageNumber.transform;
		transformBeginningStageNumberOutline.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		transformBeginningStageNumberOutline.localRotation = Quaternion.identity;
		transformBeginningStageNumberOutline.localScale = Vector3.one;
		
		beginningStageNumberOutline.layer = TagLibrary.LAYER_INTERFACE;
		
		beginningStageNumberOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageNumberOutline.GetComponent<Renderer>().receiveShadows = false;
		beginningStageNumberOutline.GetComponent<Renderer>().useLightProbes = false;
		beginningStageNumberOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		// The outline's alpha is zeroed separately. Fading the main text's material does not
		// change this instance.
		beginningStageNumberOutlineMaterial = beginningStageNumberOutline.GetComponent<Renderer>().material;
		tempColor = beginningStageNumberOutlineMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNumberOutlineMaterial.color = tempColor;
		beginningStageNumberOutline.SetActive(false);
		
		beginningStageName = new GameObject("BeginningStageName");
		TextMesh beginningStageNameTextMesh = beginningStageName.AddComponent<TextMesh>();
		beginningStageNameTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			beginningStageNameTextMesh.anchor = TextAnchor.MiddleRight;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			beginningStageNameTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		
		beginningStageNameTextMesh.alignment = TextAlignment.Center;
		// Precondition: StageSetting.Instance.stageName must hold an entry at indexStage. The same
		// lookup is repeated for the outline and the victory stage name.
		beginningStageNameTextMesh.text = StageSetting.Instance.stageName[PlayerState.Instance.indexStage];
		beginningStageNameTextMesh.color = Color.white;
		beginningStageName.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform transformBeginningStageName = beginningStageName.transform;
		transformBeginningStageName.parent = tempCameraInterface.transform;
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			// The name sits 0.075 below the number, at 0.325 against 0.4, on the same right or
			// centre alignment as the number.
			transformBeginningStageName.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.975f, 0.325f), tempCameraInterface.GetComponent<Camera>());
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			transformBeginningStageName.localPosition = MultiresolutionUtility.CalculatePosition(395, new Vector2(0.5f, 0.325f), tempCameraInterface.GetComponent<Camera>());
		}
		
		transformBeginningStageName.localRotation = Quaternion.identity;
		// The name uses a larger height-based factor than the number, 0.01 against 0.009.
		transformBeginningStageName.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.01f, 0.01f, 1.0f);
		
		beginningStageName.layer = TagLibrary.LAYER_INTERFACE;
		
		beginningStageName.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageName.GetComponent<Renderer>().receiveShadows = false;
		beginningStageName.GetComponent<Renderer>().useLightProbes = false;
		beginningStageName.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		beginningStageNameMaterial = beginningStageName.GetComponent<Renderer>().material;
		tempColor = beginningStageNameMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNameMaterial.color = tempColor;
		
		beginningStageName.SetActive(false);
	
		
		beginningStageNameOutline = new GameObject("BeginningStageNameOutline");
		TextMesh beginningStageNameOutlineTextMesh = beginningStageNameOutline.AddComponent<TextMesh>();
		beginningStageNameOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			beginningStageNameOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			beginningStageNameOutlineTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		
		beginningStageNameOutlineTextMesh.alignment = TextAlignment.Center;
		beginningStageNameOutlineTextMesh.text = StageSetting.Instance.stageName[PlayerState.Instance.indexStage];
		beginningStageNameOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		beginningStageNameOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform transformBeginningStageNameOutline = beginningStageNameOutline.transform;
		// The name outline is parented to the name, so it inherits the name's transform. Its own
		// alpha is zeroed just like the number outline's.
		transformBeginningStageNameOutline.parent = beginningStageName.transform;
		transformBeginningStageNameOutline.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		transformBeginningStageNameOutline.localRotation = Quaternion.identity;
		transformBeginningStageNameOutline.localScale = Vector3.one;
		
		beginningStageNameOutline.layer = TagLibrary.LAYER_INTERFACE;
		
		beginningStageNameOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		beginningStageNameOutline.GetComponent<Renderer>().receiveShadows = false;
		beginningStageNameOutline.GetComponent<Renderer>().useLightProbes = false;
		beginningStageNameOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		beginningStageNameOutlineMaterial = beginningStageNameOutline.GetComponent<Renderer>().material;
		tempColor = beginningStageNameOutlineMaterial.color;
		tempColor.a = 0.0f;
		beginningStageNameOutlineMaterial.color = tempColor;
		beginningStageNameOutline.SetActive(false);
		
		
		// The additional help text starts empty, white, right-aligned and anchored MiddleRight, so
		// its right edge stays at the in position whatever its length.
		additionalHelp = new GameObject("AdditionalHelp");
		
		additionalHelpTextMesh = additionalHelp.AddComponent<TextMesh>();
		additionalHelpTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		additionalHelpTextMesh.anchor = TextAnchor.MiddleRight;
		additionalHelpTextMesh.alignment = TextAlignment.Right;
		additionalHelpTextMesh.text = string.Empty;
		additionalHelpTextMesh.color = Color.white;
		additionalHelp.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		additionalHelpTransform = additionalHelp.transform;
		additionalHelpTransform.parent = tempCameraInterface.transform;
		additionalHelpTransform.localRotation = Quaternion.identity;
		additionalHelpTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1.0f);
		
		additionalHelp.layer = TagLibrary.LAYER_INTERFACE;
		
		additionalHelp.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		additionalHelp.GetComponent<Renderer>().receiveShadows = false;
		additionalHelp.GetComponent<Renderer>().useLightProbes = false;
		additionalHelp.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		// additionalHelpMaterial holds the instance whose alpha is set to 0 here. A fade must
		// adjust both this material and the outline's.
		additionalHelpMaterial = additionalHelp.GetComponent<Renderer>().material;
		tempColor = additionalHelpMaterial.color;
		tempColor.a = 0.0f;
		additionalHelpMaterial.color = tempColor;
		
		// The in position is at the bottom-right pair (0.975, 0.175). The out position below is
		// derived from it.
		additionalHelpInPosition = MultiresolutionUtility.CalculatePosition(396, new Vector2(0.975f, 0.175f), tempCameraInterface.GetComponent<Camera>());
		// The help text slides in from the right, 0.6 of the screen width away.
		additionalHelpOutPosition = additionalHelpInPosition + new Vector3(0.6f, 0, 0) * Screen.width;
		additionalHelpTransform.localPosition = additionalHelpOutPosition;
		
		additionalHelp.SetActive(false);
		
		
		additionalHelpOutline = new GameObject("AdditionalHelpOutline");
		
		additionalHelpOutlineTextMesh = additionalHelpOutline.AddComponent<TextMesh>();
		additionalHelpOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		additionalHelpOutlineTextMesh.anchor = TextAnchor.MiddleRight;
		additionalHelpOutlineTextMesh.alignment = TextAlignment.Right;
		// The outline copies the main text, which is still empty at this point. When the help text
		// changes later, the outline text must be updated as well, or the two will diverge.
		additionalHelpOutlineTextMesh.text = additionalHelpTextMesh.text;
		additionalHelpOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		additionalHelpOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform transformAdditionalHelpOutline = additionalHelpOutline.transform;
		// Being a child of the help text, the outline slides with it between the in and out
		// positions and is hidden whenever the help text is inactive.
		transformAdditionalHelpOutline.parent = additionalHelp.transform;
		transformAdditionalHelpOutline.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		transformAdditionalHelpOutline.localRotation = Quaternion.identity;
		transformAdditionalHelpOutline.localScale = Vector3.one;
		
		additionalHelpOutline.layer = TagLibrary.LAYER_INTERFACE;
		
		additionalHelpOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		additionalHelpOutline.GetComponent<Renderer>().receiveShadows = false;
		additionalHelpOutline.GetComponent<Renderer>().useLightProbes = false;
		additionalHelpOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		additionalHelpOutlineMaterial = additionalHelpOutline.GetComponent<Renderer>().material;
		tempColor = additionalHelpOutlineMaterial.color;
		tempColor.a = 0.0f;
		additionalHelpOutlineMaterial.color = tempColor;
		
		additionalHelpOutline.SetActive(false);
		
		// The help block is built only when the stage has help data. If the entry is null,
		// helpRoot, helpTitle, helpImage, helpInfo, the swipe arrows and toContinue stay
		// unassigned, so any code that uses them must check the same condition first.
		if(StageSetting.Instance.helpData[PlayerState.Instance.indexStage] != null){
			// HelpRoot is an empty container at the camera's origin. Only the help images are
			// parented to it, so moving helpRoot scrolls the image strip while the title, the info
			// text and the arrows stay fixed.
			helpRoot = new GameObject("HelpRoot");
			helpRootTransform = helpRoot.transform;
			helpRootTransform.parent = tempCameraInterface.transform;
			helpRootTransform.localPosition = Vector3.zero;
			helpRootTransform.localRotation = Quaternion.identity;
			helpRootTransform.localScale = Vector3.one;
			
			
			helpTitle = new GameObject("HelpTitle");
			helpTitleTextMesh = helpTitle.AddComponent<TextMesh>();
			helpTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
			helpTitleTextMesh.anchor = TextAnchor.MiddleCenter;
			helpTitleTextMesh.alignment = TextAlignment.Center;
			// The help title text itself is not set here. The per-page titles are collected into
			// helpTitleString by the loop below.
			helpTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
			Transform transformHelpTitle = helpTitle.transform;
			transformHelpTitle.parent = tempCameraInterface.transform;
			transformHelpTitle.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.925f), tempCameraInterface.GetComponent<Camera>());
			transformHelpTitle.localRotation = Quaternion.identity;
			transformHelpTitle.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00375f, 0.00375f, 1f);
			
			helpTitle.layer = TagLibrary.LAYER_INTERFACE;
			
			helpTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			helpTitle.GetComponent<Renderer>().receiveShadows = false;
			helpTitle.GetComponent<Renderer>().useLightProbes = false;
			helpTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			
			helpTitleMaterial = helpTitle.GetComponent<Renderer>().material;
			tempColor = helpTitleMaterial.color;
			tempColor.a = 0.0f;
			helpTitleMaterial.color = tempColor;
			
			helpTitle.SetActive(false);
			
		
			// All four help arrays share one length, the stage's GetPartCount(), so one index i
			// always refers to the same page's title, image, material and info.
			helpTitleString = new string[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];
			helpImage = new GameObject[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];
			helpImageMaterial = new Material[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];
			helpInfoString = new string[StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount()];
			
			// GetPartCount() is evaluated again on each loop test. A count of 0 leaves the arrays
			// empty and creates no images.
			for(int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount(); i++){
				helpTitleString[i] = StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetHelpTitle(i);
				helpImage[i] = GameObject.Instantiate(tempPlane);
				// Names are one-based on both parts. Stage index 2, page index 1 produces
				// "Help3-2".
				helpImage[i].name = "Help" +  (PlayerState.Instance.indexStage + 1) + "-" + (i + 1);
				Transform transformHelpImage = helpImage[i].transform;
				transformHelpImage.parent = helpRoot.transform;
				// Pages are laid out in a horizontal row HELP_DISTANCE apart under helpRoot, all
				// at y 10 and z 180. Page 0 sits at x 0 and page 2 at x 2 × HELP_DISTANCE, so
				// shifting helpRoot by −HELP_DISTANCE on x brings the next page to the centre.
				transformHelpImage.localPosition = new Vector3(0 + i * HELP_DISTANCE, 10, 180);
				transformHelpImage.localRotation = Quaternion.Euler(180, 0, 90);
				transformHelpImage.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.55f, 0.55f, 1.0f);
				
				helpImage[i].layer = TagLibrary.LAYER_INTERFACE;
				
				// Precondition: AssetLibrary.HELP[indexStage] must list at least GetPartCount()
				// material paths, one per page, in page order.
				helpImage[i].GetComponent<Renderer>().material = (Material)Resources.Load(AssetLibrary.HELP[PlayerState.Instance.indexStage][i]);
				helpImageMaterial[i] = helpImage[i].GetComponent<Renderer>().material;
				tempColor = helpImageMaterial[i].color;
				tempColor.a = 0.0f;
				helpImageMaterial[i].color = tempColor;
				
				helpImage[i].SetActive(false);
				
				// The info text for each page is read into helpInfoString, while helpInfoTextMesh
				// below is created with no text.
				helpInfoString[i] = StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetHelpInfo(i);
			}
			
			helpInfo = new GameObject("HelpInfo");
			helpInfoTextMesh = helpInfo.AddComponent<TextMesh>();
			helpInfoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
			helpInfoTextMesh.anchor = TextAnchor.MiddleCenter;
			helpInfoTextMesh.alignment = TextAlignment.Center;
			helpInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
			Transform transformHelpInfo = helpInfo.transform;
			transformHelpInfo.parent = tempCameraInterface.transform;
			// The info text is centred at (0.5, 0.165), below the images, with a smaller
			// width-based scale than the title, 0.00275 against 0.00375.
			transformHelpInfo.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.165f), tempCameraInterface.GetComponent<Camera>());
			transformHelpInfo.localRotation = Quaternion.identity;
			transformHelpInfo.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 1f);
			
			helpInfo.layer = TagLibrary.LAYER_INTERFACE;
			
			helpInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			helpInfo.GetComponent<Renderer>().receiveShadows = false;
			helpInfo.GetComponent<Renderer>().useLightProbes = false;
			helpInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			
			helpInfoMaterial = helpInfo.GetComponent<Renderer>().material;
			tempColor = helpInfoMaterial.color;
			tempColor.a = 0.0f;
			helpInfoMaterial.color = tempColor;
			
			helpInfo.SetActive(false);
			
			
			// Both arrows use the same SwipeArrowFade material and scale. The left one is rolled
			// 270 degrees and the right one 90, so one image serves both directions. They sit at x
			// 0.125 and 0.875.
			swipeArrowLeft = GameObject.Instantiate(tempPlane);
			swipeArrowLeft.name = "SwipeArrowLeft";
			swipeArrowLeft.GetComponent<Renderer>().material = (Material)Resources.Load("MenuInterface/SwipeArrowFade");
			swipeArrowLeft.transform.parent = tempCameraInterface.transform;
			swipeArrowLeft.transform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.125f, 0.5f), tempCameraInterface.GetComponent<Camera>());
			swipeArrowLeft.transform.localRotation = Quaternion.Euler(180, 0, 270);
			swipeArrowLeft.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.09f, 0.09f, 1.0f);
			// Each arrow keeps its own material instance, so the two can fade separately.
			swipeArrowLeftMaterial = swipeArrowLeft.GetComponent<Renderer>().material;
			
			swipeArrowLeft.layer = TagLibrary.LAYER_INTERFACE;
			
			tempColor = swipeArrowLeftMaterial.color;
			tempColor.a = 0.0f;
			swipeArrowLeftMaterial.color = tempColor;
			
			swipeArrowLeft.SetActive(false);
			
			
			swipeArrowRight = GameObject.Instantiate(tempPlane);
			swipeArrowRight.name = "SwipeArrowRight";
			swipeArrowRight.GetComponent<Renderer>().material = (Material)Resources.Load("MenuInterface/SwipeArrowFade");
			swipeArrowRight.transform.parent = tempCameraInterface.transform;
			swipeArrowRight.transform.localPosition = new Vector3(0.09f, 0, 0.21f);
			swipeArrowRight.transform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.875f, 0.5f), tempCameraInterface.GetComponent<Camera>());
			swipeArrowRight.transform.localRotation = Quaternion.Euler(180, 0, 90);
			swipeArrowRight.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.09f, 0.09f, 1.0f);
			
			swipeArrowRight.layer = TagLibrary.LAYER_INTERFACE;
			
			swipeArrowRightMaterial = swipeArrowRight.GetComponent<Renderer>().material;
			tempColor = swipeArrowRightMaterial.color;
			tempColor.a = 0.0f;
			swipeArrowRightMaterial.color = tempColor;
			
			swipeArrowRight.SetActive(false);
			
			
			// The continue prompt is a text with a trigger BoxCollider, so it can be hit as a
			// button. It is centred at the bottom pair (0.5, 0.07).
			toContinue = new GameObject("ToContinue");
			
			TextMesh toContinueTextMesh = toContinue.AddComponent<TextMesh>();
			toContinueTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
			toContinueTextMesh.anchor = TextAnchor.MiddleCenter;
			toContinueTextMesh.text = LocalizationManager.Instance.GetText("ConfirmToContinueComputer");
			toContinueTextMesh.color = Color.white;
			toContinue.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
			toContinueTransform = toContinue.transform;
			toContinueTransform.parent = tempCameraInterface.transform;
			toContinueTransform.localPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.07f), tempCameraInterface.GetComponent<Camera>());
			toContinueTransform.localRotation = Quaternion.identity;
			// The third scale argument here is 0, flattening the object along its local z.
			toContinueTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 0f);
			// A BoxCollider added to an object with a renderer fits itself to the text's bounds.
			// It is then enlarged by 25% on each axis to give a wider hit area. It starts
			// disabled, so the prompt cannot be hit until the collider is enabled.
			toContinueCollider = toContinue.AddComponent<BoxCollider>();
			toContinueCollider.isTrigger = true;
			toContinueCollider.size *= 1.25f;
			toContinueCollider.enabled = false;
			// The collider's instance ID is kept in toContinueInstanceID. The pause-menu buttons
			// below store their IDs the same way.
			toContinueInstanceID = toContinueCollider.GetInstanceID();
			
			toContinue.layer = TagLibrary.LAYER_INTERFACE;
			
			toContinue.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			toContinue.GetComponent<Renderer>().receiveShadows = false;
			toContinue.GetComponent<Renderer>().useLightProbes = false;
			toContinue.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			toContinueMaterial = toContinue.GetComponent<Renderer>().material;
			tempColor = toContinueMaterial.color;
			tempColor.a = 0.0f;
			toContinueMaterial.color = tempColor;
			
			toContinue.SetActive(false);
			
			// The scale is read back after it was set, and the pressed scale is 94.75% of it. A
			// resting x scale of 2.0 gives a pressed scale of 1.895.
			toContinueScale = toContinueTransform.localScale.x;
			toContinuePressedScale = toContinueScale * 0.9475f;
		}
		
		
		// The paused banner sits at the top-left pair (0.15, 0.84) with a MiddleLeft anchor, so
		// its text grows rightward from there.
		gamePaused = new GameObject("GamePaused");
		TextMesh gamePausedTextMesh = gamePaused.AddComponent<TextMesh>();
		gamePausedTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		gamePausedTextMesh.anchor = TextAnchor.MiddleLeft;
		gamePausedTextMesh.alignment = TextAlignment.Center;
		gamePausedTextMesh.text = LocalizationManager.Instance.GetText("GameplayGamePaused");
		gamePausedTextMesh.color = Color.white;
		gamePaused.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		gamePausedTransform = gamePaused.transform;
		gamePausedTransform.parent = tempCameraInterface.transform;
		gamePausedTransform.localRotation = Quaternion.identity;
		gamePausedTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.006f, 0.006f, 1.0f);
		
		gamePaused.layer = TagLibrary.LAYER_INTERFACE;
		
		gamePaused.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		gamePaused.GetComponent<Renderer>().receiveShadows = false;
		gamePaused.GetComponent<Renderer>().useLightProbes = false;
		gamePaused.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		gamePausedMaterial = gamePaused.GetComponent<Renderer>().material;
		tempColor = gamePausedMaterial.color;
		tempColor.a = 0.0f;
		gamePausedMaterial.color = tempColor;
		
		gamePausedInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.84f), tempCameraInterface.GetComponent<Camera>());
		// The banner's out position is 0.7 screen widths to the left. With width 1280 it is 896
		// units off its in position.
		gamePausedOutPosition = gamePausedInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		gamePausedTransform.localPosition = gamePausedOutPosition;
		
		gamePaused.SetActive(false);
		
		
		// The 3D prefab is instantiated directly. A missing resource makes Instantiate throw,
		// because Resources.Load returns null.
		hourglass = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Hourglass"));
		hourglass.name = "Hourglass";
		hourglassTransform = hourglass.transform;
		hourglassTransform.parent = tempCameraInterface.transform;
		hourglassTransform.localRotation = Quaternion.Euler(15f, 160f, 0f);
		// The depth-included variant scales z as well as x and y, which flat planes and text do
		// not need.
		hourglassTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.08f, 0.08f, 0.08f);
		
		// The layer is set on the prefab root and its children. GetComponentsInChildren includes
		// the root itself but skips children that are inactive in the prefab, because
		// includeInactive defaults to false. The loop runs before SetActive(false) so that the
		// root still counts.
		foreach(Transform childHourglassTransform in hourglass.GetComponentsInChildren<Transform>()){
			childHourglassTransform.gameObject.layer = TagLibrary.LAYER_INTERFACE;
		}
		
		// The hourglass starts 0.3 screen widths above its top-left in position.
		hourglassInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.84f), tempCameraInterface.GetComponent<Camera>());
		hourglassOutPosition = hourglassInPosition + new Vector3(0.0f, 0.3f, 0) * Screen.width;
		hourglassTransform.localPosition = hourglassOutPosition;
		
		hourglass.SetActive(false);
		
		
		padlock = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Padlock"));
		padlock.name = "Padlock";
		// The padlock's Animation component is cached. If the prefab has none, padlockAnimation is
		// null.
		padlockAnimation = padlock.GetComponent<Animation>();
		padlockTransform = padlock.transform;
		padlockTransform.parent = tempCameraInterface.transform;
		padlockTransform.localRotation = Quaternion.Euler(15f, 160f, 0f);
		padlockTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.06f, 0.06f, 0.06f);
		
		foreach(Transform childPadlockTransform in padlock.GetComponentsInChildren<Transform>()){
			childPadlockTransform.gameObject.layer = TagLibrary.LAYER_INTERFACE;
		}
		
		// The padlock sits at the pair (0.08, 0.58), lower than the hourglass, and leaves to the
		// left by 0.7 screen widths rather than upward.
		padlockInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.58f), tempCameraInterface.GetComponent<Camera>());
		padlockOutPosition = padlockInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		padlockTransform.localPosition = padlockOutPosition;
		
		padlock.SetActive(false);
		
		
		// The locked-challenges heading sits at (0.12, 0.565), to the right of the padlock's x of
		// 0.08, and enters from the left like the paused banner.
		challengesLocked = new GameObject("ChallengesLocked");
		TextMesh challengesLockedTextMesh = challengesLocked.AddComponent<TextMesh>();
		challengesLockedTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		challengesLockedTextMesh.anchor = TextAnchor.MiddleLeft;
		challengesLockedTextMesh.alignment = TextAlignment.Center;
		challengesLockedTextMesh.text = LocalizationManager.Instance.GetText("GameplayChallengesLocked");
		challengesLockedTextMesh.color = Color.white;
		challengesLocked.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		challengesLockedTransform = challengesLocked.transform;
		challengesLockedTransform.parent = tempCameraInterface.transform;
		challengesLockedTransform.localRotation = Quaternion.identity;
		challengesLockedTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.006f, 0.006f, 1.0f);
		
		challengesLocked.layer = TagLibrary.LAYER_INTERFACE;
		
		challengesLocked.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		challengesLocked.GetComponent<Renderer>().receiveShadows = false;
		challengesLocked.GetComponent<Renderer>().useLightProbes = false;
		challengesLocked.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		challengesLockedMaterial = challengesLocked.GetComponent<Renderer>().material;
		tempColor = challengesLockedMaterial.color;
		tempColor.a = 0.0f;
		challengesLockedMaterial.color = tempColor;
		
		challengesLockedInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f, 0.565f), tempCameraInterface.GetComponent<Camera>());
		challengesLockedOutPosition = challengesLockedInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		challengesLockedTransform.localPosition = challengesLockedOutPosition;
		
		challengesLocked.SetActive(false);
		
		
		challengeToUnlock = new GameObject("ChallengeToUnlock");
		TextMesh challengeToUnlockTextMesh = challengeToUnlock.AddComponent<TextMesh>();
		challengeToUnlockTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		challengeToUnlockTextMesh.anchor = TextAnchor.MiddleLeft;
		challengeToUnlockTextMesh.alignment = TextAlignment.Center;
		challengeToUnlockTextMesh.text = LocalizationManager.Instance.GetText("GameplayChallengeToUnlock");
		// The unlock hint is grey rather than white, and slightly smaller than the heading, 0.0045
		// against 0.006.
		challengeToUnlockTextMesh.color = Color.gray;
		challengeToUnlock.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		challengeToUnlockTransform = challengeToUnlock.transform;
		challengeToUnlockTransform.parent = tempCameraInterface.transform;
		challengeToUnlockTransform.localRotation = Quaternion.identity;
		challengeToUnlockTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.0045f, 0.0045f, 1.0f);
		
		challengeToUnlock.layer = TagLibrary.LAYER_INTERFACE;
		
		challengeToUnlock.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		challengeToUnlock.GetComponent<Renderer>().receiveShadows = false;
		challengeToUnlock.GetComponent<Renderer>().useLightProbes = false;
		challengeToUnlock.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		challengeToUnlockMaterial = challengeToUnlock.GetComponent<Renderer>().material;
		tempColor = challengeToUnlockMaterial.color;
		tempColor.a = 0.0f;
		challengeToUnlockMaterial.color = tempColor;
		
		challengeToUnlockInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f, 0.515f), tempCameraInterface.GetComponent<Camera>());
		challengeToUnlockOutPosition = challengeToUnlockInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		challengeToUnlockTransform.localPosition = challengeToUnlockOutPosition;
		
		challengeToUnlock.SetActive(false);
		
		// Every challenge array is sized by challengeCount[indexStage], so one index i ties a
		// checkbox, a title and an info line together. A count of 0 leaves all of them empty.
		challengeCheckbox = new GameObject[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxTransform = new Transform[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxInPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxOutPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxRenderer = new Renderer[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeCheckboxMaterial = new Material[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		
		challengeTitle = new GameObject[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleTransform = new Transform[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleInPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleOutPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeTitleMaterial = new Material[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		
		challengeInfo = new GameObject[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoTransform = new Transform[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoTextMesh = new TextMesh[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoInPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoOutPosition = new Vector3[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		challengeInfoMaterial = new Material[StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]];
		
		for(int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i ++){
			challengeCheckbox[i] = GameObject.Instantiate(tempPlane);
			challengeCheckbox[i].name = "ChallengeCheckbox" + (i + 1);
			challengeCheckboxTransform[i] = challengeCheckbox[i].transform;
			challengeCheckboxTransform[i].parent = tempCameraInterface.transform;
			challengeCheckboxTransform[i].localRotation = Quaternion.Euler(180, 0, 90);
			challengeCheckboxTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.08f, 0.08f, 0.08f);
			challengeCheckboxTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.075f, 0.075f, 0.075f);
			
			challengeCheckbox[i].layer = TagLibrary.LAYER_INTERFACE;
			
			challengeCheckboxRenderer[i] = challengeCheckbox[i].GetComponent<Renderer>();
			// Precondition: isChallengeCompleted[indexStage] must have at least challengeCount
			// entries. A completed challenge gets CheckboxComplete and any other gets
			// CheckboxIncomplete, both read before the alpha is zeroed.
			if(PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][i]){
				challengeCheckboxRenderer[i].material = (Material)Resources.Load("GameplayInterface/CheckboxComplete");
			} else {
				challengeCheckboxRenderer[i].material = (Material)Resources.Load("GameplayInterface/CheckboxIncomplete");

			}
			challengeCheckboxMaterial[i] = challengeCheckboxRenderer[i].material;
			tempColor = challengeCheckboxMaterial[i].color;
			tempColor.a = 0.0f;
			challengeCheckboxMaterial[i].color = tempColor;
			
			challengeCheckboxInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.09f, 0.57f - 0.11f * i), tempCameraInterface.GetComponent<Camera>());
			// Rows step down by 0.1075. The checkbox y is 0.6 − 0.1075 × i, so the third row, i =
			// 2, sits at y 0.385 at x 0.08.
			challengeCheckboxInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.08f, 0.6f - 0.1075f * i), tempCameraInterface.GetComponent<Camera>());
			// The challenge checkbox, title and info all leave 0.8 screen widths to the left,
			// farther than the 0.7 used by the banners, so their longer lines clear the screen
			// edge.
			challengeCheckboxOutPosition[i] = challengeCheckboxInPosition[i] + new Vector3(-0.8f, 0, 0) * Screen.width;
			challengeCheckboxTransform[i].localPosition = challengeCheckboxOutPosition[i];

			challengeCheckbox[i].SetActive(false);
			
			challengeTitle[i] = new GameObject("ChallengeTitle" + (i + 1));
			TextMesh challengeTitleTextMesh = challengeTitle[i].AddComponent<TextMesh>();
			challengeTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
			challengeTitleTextMesh.anchor = TextAnchor.MiddleLeft;
			challengeTitleTextMesh.alignment = TextAlignment.Center;
			// The title text comes from challengeData[indexStage][i].GetDescription(), so
			// challengeData must hold an entry for each counted challenge.
			challengeTitleTextMesh.text = StageSetting.Instance.challengeData[PlayerState.Instance.indexStage][i].GetDescription();
			challengeTitleTextMesh.color = Color.white;
			challengeTitle[i].GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
			challengeTitleTransform[i] = challengeTitle[i].transform;
			challengeTitleTransform[i].parent = tempCameraInterface.transform;
			challengeTitleTransform[i].localRotation = Quaternion.identity;
			challengeTitleTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.0055f, 0.0055f, 0.0065f);
			challengeTitleTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.005f, 0.005f, 0.005f);
			
			challengeTitle[i].layer = TagLibrary.LAYER_INTERFACE;
			
			challengeTitle[i].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			challengeTitle[i].GetComponent<Renderer>().receiveShadows = false;
			challengeTitle[i].GetComponent<Renderer>().useLightProbes = false;
			challengeTitle[i].GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			
			challengeTitleMaterial[i] = challengeTitle[i].GetComponent<Renderer>().material;
			tempColor = challengeTitleMaterial[i].color;
			tempColor.a = 0.0f;
			challengeTitleMaterial[i].color = tempColor;
			
			// The title shares the checkbox's row height but sits at x 0.12, to the right of the
			// checkbox.
			challengeTitleInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f, 0.6f - 0.1075f * i), tempCameraInterface.GetComponent<Camera>());
			challengeTitleOutPosition[i] = challengeTitleInPosition[i] + new Vector3(-0.8f, 0, 0) * Screen.width;
			challengeTitleTransform[i].localPosition = challengeTitleOutPosition[i];
			
			challengeTitle[i].SetActive(false);
			
			challengeInfo[i] = new GameObject("ChallengeInfo" + (i + 1));
			// Only the info lines keep their TextMesh references in an array, and their text
			// starts empty, so each line can be filled per challenge after creation.
			challengeInfoTextMesh[i] = challengeInfo[i].AddComponent<TextMesh>();
			challengeInfoTextMesh[i].font = LocalizationManager.Instance.GetSelectedLanguageFont();
			challengeInfoTextMesh[i].anchor = TextAnchor.MiddleLeft;
			challengeInfoTextMesh[i].alignment = TextAlignment.Center;
			challengeInfoTextMesh[i].text = string.Empty;
			challengeInfoTextMesh[i].color = Color.white;
			challengeInfo[i].GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
			challengeInfoTransform[i] = challengeInfo[i].transform;
			challengeInfoTransform[i].parent = tempCameraInterface.transform;
			challengeInfoTransform[i].localRotation = Quaternion.identity;
			challengeInfoTransform[i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.004f, 0.004f, 0.004f);
			
			challengeInfo[i].layer = TagLibrary.LAYER_INTERFACE;
			
			challengeInfo[i].GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			challengeInfo[i].GetComponent<Renderer>().receiveShadows = false;
			challengeInfo[i].GetComponent<Renderer>().useLightProbes = false;
			challengeInfo[i].GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			
			challengeInfoMaterial[i] = challengeInfo[i].GetComponent<Renderer>().material;
			tempColor = challengeInfoMaterial[i].color;
			tempColor.a = 0.0f;
			challengeInfoMaterial[i].color = tempColor;
			
			// Each info line sits 0.035 below its title, at 0.565 − 0.1075 × i against 0.6 −
			// 0.1075 × i, so every row pairs a title over its info.
			challengeInfoInPosition[i] = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.12f, 0.565f - 0.1075f * i), tempCameraInterface.GetComponent<Camera>());
			challengeInfoOutPosition[i] = challengeInfoInPosition[i] + new Vector3(-0.8f, 0, 0) * Screen.width;
			challengeInfoTransform[i].localPosition = challengeInfoOutPosition[i];
			
			challengeInfo[i].SetActive(false);
		}
		
		
		gameOver = new GameObject("GameOver");
		TextMesh gameOverTextMesh = gameOver.AddComponent<TextMesh>();
		gameOverTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		gameOverTextMesh.anchor = TextAnchor.MiddleLeft;
		gameOverTextMesh.alignment = TextAlignment.Center;
		gameOverTextMesh.text = LocalizationManager.Instance.GetText("GameplayGameOver");
		gameOverTextMesh.color = Color.white;
		gameOver.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		gameOverTransform = gameOver.transform;
		gameOverTransform.parent = tempCameraInterface.transform;
		gameOverTransform.localRotation = Quaternion.identity;
		gameOverTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.006f, 0.006f, 1.0f);
		
		gameOver.layer = TagLibrary.LAYER_INTERFACE;
		
		gameOver.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		gameOver.GetComponent<Renderer>().receiveShadows = false;
		gameOver.GetComponent<Renderer>().useLightProbes = false;
		gameOver.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		gameOverMaterial = gameOver.GetComponent<Renderer>().material;
		tempColor = gameOverMaterial.color;
		tempColor.a = 0.0f;
		gameOverMaterial.color = tempColor;
		
		// Game over uses the same in and out positions as the paused banner, (0.15, 0.84) and −0.7
		// widths, so the two occupy the same slot on screen.
		gameOverInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.84f), tempCameraInterface.GetComponent<Camera>());
		gameOverOutPosition = gameOverInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		gameOverTransform.localPosition = gameOverOutPosition;
		
		gameOver.SetActive(false);
		
		
		// The skull matches the hourglass slot at (0.08, 0.84) and also leaves upward by 0.3
		// widths. Its x tilt is 12 degrees instead of 15.
		skull = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Skull"));
		skull.name = "Skull";
		skullTransform = skull.transform;
		skullTransform.parent = tempCameraInterface.transform;
		skullTransform.localRotation = Quaternion.Euler(12f, 160f, 0f);
		skullTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.08f, 0.08f, 0.08f);
		
		foreach(Transform childSkullTransform in skull.GetComponentsInChildren<Transform>()){
			childSkullTransform.gameObject.layer = TagLibrary.LAYER_INTERFACE;
		}
		
		skullInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.84f), tempCameraInterface.GetComponent<Camera>());
		skullOutPosition = skullInPosition + new Vector3(0.0f, 0.3f, 0) * Screen.width;
		skullTransform.localPosition = skullOutPosition;
		
		skull.SetActive(false);
		
		
		// The tree model is centred at the pair (0.5, 0.5) with the first argument 200, like the
		// other 3D icons, and tilted 330 degrees about x.
		almightreeMini = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/AlmightreeMini"));
		almightreeMini.name = "AlmightreeMini";
		almightreeMiniTransform = almightreeMini.transform;
		almightreeMiniTransform.parent = tempCameraInterface.transform;
		almightreeMiniTransform.localRotation = Quaternion.Euler(330f, 0f, 0f);
		almightreeMiniTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.05f, 0.05f, 0.05f);
		
		foreach(Transform childAlmightreeMiniTransform in almightreeMini.GetComponentsInChildren<Transform>()){
			childAlmightreeMiniTransform.gameObject.layer = TagLibrary.LAYER_INTERFACE;
		}
		
		almightreeMiniInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.5f, 0.5f), tempCameraInterface.GetComponent<Camera>());
		// The tree's out position is above its in position by 0.6 × screen width, so it drops
		// in from above.
		almightreeMiniOutPosition = almightreeMiniInPosition + new Vector3(0.0f, 0.6f, 0) * Screen.width;
		almightreeMiniTransform.localPosition = almightreeMiniOutPosition;
		
		almightreeMini.SetActive(false);
		
		
		// The seedling caption is centred under the tree at y 0.35 and leaves 0.5 screen widths
		// downward, the opposite direction to the tree's exit.
		almightreeSeedling = new GameObject("AlmightreeSeedling");
		TextMesh almightreeSeedlingTextMesh = almightreeSeedling.AddComponent<TextMesh>();
		almightreeSeedlingTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		almightreeSeedlingTextMesh.anchor = TextAnchor.MiddleCenter;
		almightreeSeedlingTextMesh.alignment = TextAlignment.Center;
		almightreeSeedlingTextMesh.text = LocalizationManager.Instance.GetText("GameplayAlmightreeSeedling");
		almightreeSeedlingTextMesh.color = Color.white;
		almightreeSeedling.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		almightreeSeedlingTransform = almightreeSeedling.transform;
		almightreeSeedlingTransform.parent = tempCameraInterface.transform;
		almightreeSeedlingTransform.localRotation = Quaternion.identity;
		almightreeSeedlingTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.01f, 0.01f, 1.0f);
		
		almightreeSeedling.layer = TagLibrary.LAYER_INTERFACE;
		
		almightreeSeedling.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		almightreeSeedling.GetComponent<Renderer>().receiveShadows = false;
		almightreeSeedling.GetComponent<Renderer>().useLightProbes = false;
		almightreeSeedling.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		almightreeSeedlingMaterial = almightreeSeedling.GetComponent<Renderer>().material;
		tempColor = almightreeSeedlingMaterial.color;
		tempColor.a = 0.0f;
		almightreeSeedlingMaterial.color = tempColor;
		
		almightreeSeedlingInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.35f), tempCameraInterface.GetComponent<Camera>());
		almightreeSeedlingOutPosition = almightreeSeedlingInPosition + new Vector3(0, -0.5f, 0) * Screen.width;
		almightreeSeedlingTransform.localPosition = almightreeSeedlingOutPosition;
		
		almightreeSeedling.SetActive(false);
		
		
		// The resurrected caption sits below the seedling caption, at y 0.275 against 0.35, and
		// leaves downward by the same 0.5 widths.
		resurrected = new GameObject("Resurrected");
		TextMesh resurrectedTextMesh = resurrected.AddComponent<TextMesh>();
		resurrectedTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		resurrectedTextMesh.anchor = TextAnchor.MiddleCenter;
		resurrectedTextMesh.alignment = TextAlignment.Center;
		resurrectedTextMesh.text = LocalizationManager.Instance.GetText("GameplayResurrected");
		resurrectedTextMesh.color = Color.white;
		resurrected.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		resurrectedTransform = resurrected.transform;
		resurrectedTransform.parent = tempCameraInterface.transform;
		resurrectedTransform.localRotation = Quaternion.identity;
		resurrectedTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.008f, 0.008f, 1.0f);
		
		resurrected.layer = TagLibrary.LAYER_INTERFACE;
		
		resurrected.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		resurrected.GetComponent<Renderer>().receiveShadows = false;
		resurrected.GetComponent<Renderer>().useLightProbes = false;
		resurrected.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

		resurrectedMaterial = resurrected.GetComponent<Renderer>().material;
		tempColor = resurrectedMaterial.color;
		tempColor.a = 0.0f;
		resurrectedMaterial.color = tempColor;
		
		resurrectedInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.275f), tempCameraInterface.GetComponent<Camera>());
		resurrectedOutPosition = resurrectedInPosition + new Vector3(0, -0.5f, 0) * Screen.width;
		resurrectedTransform.localPosition = resurrectedOutPosition;
		
		resurrected.SetActive(false);
		
		// The score uses the Monoalphabet font, like the sunsphere counter, and starts as the text
		// "0".
		score = new GameObject("Score");
		scoreTextMesh = score.AddComponent<TextMesh>();
		scoreTextMesh.font = font;
		scoreTextMesh.anchor = TextAnchor.MiddleLeft;
		scoreTextMesh.alignment = TextAlignment.Center;
		scoreTextMesh.text = 0 + string.Empty;
		scoreTextMesh.color = Color.white;
		
		score.GetComponent<Renderer>().material = font.material;
		
		scoreTransform = score.transform;
		scoreTransform.parent = tempCameraInterface.transform;
		scoreTransform.localRotation = Quaternion.identity;
		scoreTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.006f, 0.006f, 1.0f);
		
		score.layer = TagLibrary.LAYER_INTERFACE;
		
		score.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		score.GetComponent<Renderer>().receiveShadows = false;
		score.GetComponent<Renderer>().useLightProbes = false;
		score.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		scoreMaterial = score.GetComponent<Renderer>().material;
		tempColor = scoreMaterial.color;
		tempColor.a = 0.0f;
		scoreMaterial.color = tempColor;
		
		// The score has three positions: in at x 0.2525, out 0.2 widths to the right, and a
		// separate last position at x 0.85. With width 1000 the out position is 200 units right of
		// the in position.
		scoreInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.2525f, 0.65f), tempCameraInterface.GetComponent<Camera>());
		scoreOutPosition = scoreInPosition + new Vector3(0.2f, 0, 0) * Screen.width;
		scoreLastPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.85f, 0.65f), tempCameraInterface.GetComponent<Camera>());
		scoreTransform.localPosition = scoreOutPosition;
		
		score.SetActive(false);


		scoreTitle = new GameObject("ScoreTitle");
		scoreTitleTextMesh = scoreTitle.AddComponent<TextMesh>();
		scoreTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		// The score title is anchored MiddleRight at x 0.825 on the same row, y 0.65, as the
		// score. It exits 0.6 widths to the right, so it leaves the screen entirely.
		scoreTitleTextMesh.anchor = TextAnchor.MiddleRight;
		scoreTitleTextMesh.alignment = TextAlignment.Center;
		scoreTitleTextMesh.text = LocalizationManager.Instance.GetText("GameplayScore");
		scoreTitleTextMesh.color = Color.white;
		scoreTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		scoreTitleTransform = scoreTitle.transform;
		scoreTitleTransform.parent = tempCameraInterface.transform;
		scoreTitleTransform.localRotation = Quaternion.identity;
		scoreTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00375f, 0.00375f, 1f);
		
		scoreTitle.layer = TagLibrary.LAYER_INTERFACE;
		
		scoreTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		scoreTitle.GetComponent<Renderer>().receiveShadows = false;
		scoreTitle.GetComponent<Renderer>().useLightProbes = false;
		scoreTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		scoreTitleMaterial = scoreTitle.GetComponent<Renderer>().material;
		tempColor = scoreTitleMaterial.color;
		tempColor.a = 0.0f;
		scoreTitleMaterial.color = tempColor;
		
		scoreTitleInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.825f, 0.65f), tempCameraInterface.GetComponent<Camera>());
		scoreTitleOutPosition = scoreTitleInPosition + new Vector3(0.6f, 0, 0) * Screen.width;
		scoreTitleTransform.localPosition = scoreTitleOutPosition;
		
		scoreTitle.SetActive(false);
		
		
		difficultyBonusTitle = new GameObject("DifficultyBonusTitle");
		TextMesh difficultyBonusTitleTextMesh = difficultyBonusTitle.AddComponent<TextMesh>();
		difficultyBonusTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		difficultyBonusTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		difficultyBonusTitleTextMesh.alignment = TextAlignment.Left;
		// The difficulty name is appended to the localized prefix.
		// (int)PlayerState.Instance.difficulty indexes LocalizationKey.DIFFICULTY, so the enum
		// order must match the array order.
		difficultyBonusTitleTextMesh.text = LocalizationManager.Instance.GetText("GameplayDifficultyBonus") + LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[(int)PlayerState.Instance.difficulty]);
		difficultyBonusTitleTextMesh.color = Color.white;
		difficultyBonusTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		difficultyBonusTitleTransform = difficultyBonusTitle.transform;
		difficultyBonusTitleTransform.parent = tempCameraInterface.transform;
		difficultyBonusTitleTransform.localRotation = Quaternion.identity;
		difficultyBonusTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
		
		difficultyBonusTitle.layer = TagLibrary.LAYER_INTERFACE;
		
		difficultyBonusTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		difficultyBonusTitle.GetComponent<Renderer>().receiveShadows = false;
		difficultyBonusTitle.GetComponent<Renderer>().useLightProbes = false;
		difficultyBonusTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		difficultyBonusTitleMaterial = difficultyBonusTitle.GetComponent<Renderer>().material;
		tempColor = difficultyBonusTitleMaterial.color;
		tempColor.a = 0.0f;
		difficultyBonusTitleMaterial.color = tempColor;
		
		// The bonus line shares the score's row at x 0.365. It is left-anchored and exits 0.2
		// widths to the right, like the score.
		difficultyBonusTitleInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.365f, 0.65f), tempCameraInterface.GetComponent<Camera>());
		difficultyBonusTitleOutPosition = difficultyBonusTitleInPosition + new Vector3(0.2f, 0, 0) * Screen.width;
		difficultyBonusTitleTransform.localPosition = difficultyBonusTitleOutPosition;
		
		difficultyBonusTitle.SetActive(false);
		
		
		// The trophy is flipped 180 degrees about y, unlike the 160 degrees of the hourglass and
		// padlock.
		trophy = (GameObject)GameObject.Instantiate(Resources.Load("GameplayInterface/Trophy"));
		trophy.name = "Trophy";
		trophyTransform = trophy.transform;
		trophyTransform.parent = tempCameraInterface.transform;
		trophyTransform.localRotation = Quaternion.Euler(15f, 180f, 0f);
		trophyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReferenceDepthIncluded(MultiresolutionUtility.ScreenReference.WIDTH, 0.08f, 0.08f, 0.08f);
		
		foreach(Transform childTrophyTransform in trophy.GetComponentsInChildren<Transform>()){
			childTrophyTransform.gameObject.layer = TagLibrary.LAYER_INTERFACE;
		}
		
		// The trophy uses the hourglass slot in single or online play. In local speed race it is
		// centred at (0.5, 0.8). Both cases leave upward by 0.3 widths, and other modes leave
		// trophyOutPosition at its previous value.
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			trophyInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.08f, 0.84f), tempCameraInterface.GetComponent<Camera>());
			trophyOutPosition = trophyInPosition + new Vector3(0.0f, 0.3f, 0) * Screen.width;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			trophyInPosition = MultiresolutionUtility.CalculatePosition(200, new Vector2(0.5f, 0.8f), tempCameraInterface.GetComponent<Camera>());
			trophyOutPosition = trophyInPosition + new Vector3(0.0f, 0.3f, 0) * Screen.width;
		}
		
		trophyTransform.localPosition = trophyOutPosition;
		
		trophy.SetActive(false);
		
		
		victoryStageNumber = new GameObject("VictoryStageNumber");
		victoryStageNumberTextMesh = victoryStageNumber.AddComponent<TextMesh>();
		victoryStageNumberTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		
		// The victory stage texts follow the mode: MiddleLeft and sliding from the left in single
		// or online play, MiddleCenter and sliding from above in local speed race.
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			victoryStageNumberTextMesh.anchor = TextAnchor.MiddleLeft;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			victoryStageNumberTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		
		victoryStageNumberTextMesh.alignment = TextAlignment.Center;
		// The same localized "Stage" format and indexStage + 1 as the intro number are used, so
		// both show the same stage number.
		victoryStageNumberTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), (PlayerState.Instance.indexStage + 1));
		victoryStageNumberTextMesh.color = Color.white;
		victoryStageNumber.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		victoryStageNumberTransform = victoryStageNumber.transform;
		victoryStageNumberTransform.parent = tempCameraInterface.transform;
		victoryStageNumberTransform.localRotation = Quaternion.identity;
		victoryStageNumberTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.006f, 0.006f, 1.0f);
		
		victoryStageNumber.layer = TagLibrary.LAYER_INTERFACE;
		
		victoryStageNumber.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		victoryStageNumber.GetComponent<Renderer>().receiveShadows = false;
		victoryStageNumber.GetComponent<Renderer>().useLightProbes = false;
		victoryStageNumber.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		victoryStageNumberMaterial = victoryStageNumber.GetComponent<Renderer>().material;
		tempColor = victoryStageNumberMaterial.color;
		tempColor.a = 0.0f;
		victoryStageNumberMaterial.color = tempColor;
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			victoryStageNumberInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.865f), tempCameraInterface.GetComponent<Camera>());
			victoryStageNumberOutPosition = victoryStageNumberInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			// In local play the victory number is centred at y 0.675 and leaves upward by 0.3
			// widths. The stage name below sits 0.06 lower, at 0.615.
			victoryStageNumberInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.675f), tempCameraInterface.GetComponent<Camera>());
			victoryStageNumberOutPosition = victoryStageNumberInPosition + new Vector3(0, 0.3f, 0) * Screen.width;
		}
		
		victoryStageNumberTransform.localPosition = victoryStageNumberOutPosition;
		
		victoryStageNumber.SetActive(false);
		
		
		victoryStageName = new GameObject("VictoryStageName");
		victoryStageNameTextMesh = victoryStageName.AddComponent<TextMesh>();
		victoryStageNameTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			victoryStageNameTextMesh.anchor = TextAnchor.MiddleLeft;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			victoryStageNameTextMesh.anchor = TextAnchor.MiddleCenter;
		}
		
		victoryStageNameTextMesh.alignment = TextAlignment.Center;
		victoryStageNameTextMesh.text = StageSetting.Instance.stageName[PlayerState.Instance.indexStage];
		victoryStageNameTextMesh.color = Color.white;
		victoryStageName.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		victoryStageNameTransform = victoryStageName.transform;
		victoryStageNameTransform.parent = tempCameraInterface.transform;
		victoryStageNameTransform.localRotation = Quaternion.identity;
		victoryStageNameTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.008f, 0.008f, 1.0f);
		
		victoryStageName.layer = TagLibrary.LAYER_INTERFACE;
		
		victoryStageName.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		victoryStageName.GetComponent<Renderer>().receiveShadows = false;
		victoryStageName.GetComponent<Renderer>().useLightProbes = false;
		victoryStageName.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		victoryStageNameMaterial = victoryStageName.GetComponent<Renderer>().material;
		tempColor = victoryStageNameMaterial.color;
		tempColor.a = 0.0f;
		victoryStageNameMaterial.color = tempColor;
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			victoryStageNameInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.15f, 0.815f), tempCameraInterface.GetComponent<Camera>());
			victoryStageNameOutPosition = victoryStageNameInPosition + new Vector3(-0.7f, 0, 0) * Screen.width;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			victoryStageNameInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.5f, 0.615f), tempCameraInterface.GetComponent<Camera>());
			victoryStageNameOutPosition = victoryStageNameInPosition + new Vector3(0, 0.3f, 0) * Screen.width;
		}
		
		victoryStageNameTransform.localPosition = victoryStageNameOutPosition;
		
		victoryStageName.SetActive(false);
		
		
		// The hover effect is instantiated with a zero local scale, so it is invisible even when
		// active until something scales it up.
		hoverRight = (GameObject)GameObject.Instantiate(Resources.Load("Effect/HoverRight"));
		hoverRight.name = "HoverRight";
		hoverRightTransform = hoverRight.transform;
		hoverRightTransform.parent = tempCameraInterface.transform;
		hoverRightTransform.localPosition = Vector3.zero;
		hoverRightTransform.localRotation = Quaternion.identity;
		hoverRightTransform.localScale = Vector3.zero;
		
		// Iterating a Transform visits only its direct children. The root and any grandchildren
		// keep their prefab layers, unlike the GetComponentsInChildren loops used for the other
		// prefabs.
		foreach(Transform childHoverRightTransform in hoverRightTransform){
			childHoverRightTransform.gameObject.layer = TagLibrary.LAYER_INTERFACE;
		}
		
		hoverRight.SetActive(false);
		
		
		// Resume, restart, exit and next share one button pattern: a right-anchored white text at
		// x 0.975 with a height-based 0.007 scale, a measured width and height, an enlarged
		// trigger collider with a stored instance ID, alpha 0, and an out position 0.4 widths to
		// the right.
		resume = new GameObject("Resume");
		
		TextMesh resumeTextMesh = resume.AddComponent<TextMesh>();
		resumeTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		resumeTextMesh.anchor = TextAnchor.MiddleRight;
		resumeTextMesh.text = LocalizationManager.Instance.GetText("GameplayResume");
		resumeTextMesh.color = Color.white;
		resume.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		resumeTransform = resume.transform;
		resumeTransform.parent = tempCameraInterface.transform;
		resumeTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);

		// Renderer.bounds is in world space. It is measured after the scale is set and the object
		// is parented, but before the rotation and position are applied. The width and height
		// therefore reflect the scale chain through the camera, not the final placement.
		Bounds bounds = resumeTextMesh.GetComponent<Renderer>().bounds;
		resumeWidth = Mathf.Abs(bounds.max.x - bounds.min.x);
		resumeHeight = Mathf.Abs(bounds.max.y - bounds.min.y);
		
		resumeTransform.localRotation = Quaternion.identity;
		
		// The collider fits the text bounds on creation and is then grown by 25% per axis. Unlike
		// toContinue's collider, it is left enabled, although the object is deactivated below.
		BoxCollider resumeCollider = resume.AddComponent<BoxCollider>();
		resumeCollider.isTrigger = true;
		resumeCollider.size *= 1.25f;
		resumeInstanceID = resumeCollider.GetInstanceID();
		
		resume.layer = TagLibrary.LAYER_INTERFACE;
		
		resume.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		resume.GetComponent<Renderer>().receiveShadows = false;
		resume.GetComponent<Renderer>().useLightProbes = false;
		resume.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		resumeMaterial = resume.GetComponent<Renderer>().material;
		tempColor = resumeMaterial.color;
		tempColor.a = 0.0f;
		resumeMaterial.color = tempColor;
	
		// Resume sits at y 0.24 in single or online play and at y 0.32 in local play. Any other
		// mode leaves resumeInPosition unchanged before the out position is derived from it.
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE){
			resumeInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.24f), tempCameraInterface.GetComponent<Camera>());
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE){
			resumeInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.32f), tempCameraInterface.GetComponent<Camera>());
		}
		
		resumeOutPosition = resumeInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		resumeTransform.localPosition = resumeOutPosition;
		
		resume.SetActive(false);

		
		restartStage = new GameObject("RestartStage");
		
		TextMesh restartStageTextMesh = restartStage.AddComponent<TextMesh>();
		restartStageTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		restartStageTextMesh.anchor = TextAnchor.MiddleRight;
		restartStageTextMesh.text = LocalizationManager.Instance.GetText("GameplayRestartStage");
		restartStageTextMesh.color = Color.white;
		restartStage.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		restartStageTransform = restartStage.transform;
		restartStageTransform.parent = tempCameraInterface.transform;
		restartStageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);
		
		bounds = restartStageTextMesh.GetComponent<Renderer>().bounds;
		restartStageWidth = Mathf.Abs(bounds.max.x - bounds.min.x);
		restartStageHeight = Mathf.Abs(bounds.max.y - bounds.min.y);
		
		restartStageTransform.localRotation = Quaternion.identity;
		
		BoxCollider restartStageCollider = restartStage.AddComponent<BoxCollider>();
		restartStageCollider.isTrigger = true;
		restartStageCollider.size *= 1.25f;
		restartStageInstanceID = restartStageCollider.GetInstanceID();
		
		restartStage.layer = TagLibrary.LAYER_INTERFACE;
		
		restartStage.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		restartStage.GetComponent<Renderer>().receiveShadows = false;
		restartStage.GetComponent<Renderer>().useLightProbes = false;
		restartStage.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		restartStageMaterial = restartStage.GetComponent<Renderer>().material;
		tempColor = restartStageMaterial.color;
		tempColor.a = 0.0f;
		restartStageMaterial.color = tempColor;
		
		// The restart button sits 0.08 below resume's single-player row, at y 0.16, and exit sits
		// at 0.08, making an evenly spaced column.
		restartStageInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.16f), tempCameraInterface.GetComponent<Camera>());
		restartStageOutPosition = restartStageInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		restartStageTransform.localPosition = restartStageOutPosition;
		
		restartStage.SetActive(false);
		
		
		exitToMenu = new GameObject("ExitToMenu");
		TextMesh exitToMenuTextMesh = exitToMenu.AddComponent<TextMesh>();
		exitToMenuTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		exitToMenuTextMesh.anchor = TextAnchor.MiddleRight;
		exitToMenuTextMesh.text = LocalizationManager.Instance.GetText("GameplayExitToMenu");
		exitToMenuTextMesh.color = Color.white;
		exitToMenu.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		exitToMenuTransform = exitToMenu.transform;
		exitToMenuTransform.parent = tempCameraInterface.transform;
		exitToMenuTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);
		
		bounds = exitToMenuTextMesh.GetComponent<Renderer>().bounds;
		exitToMenuWidth = Mathf.Abs(bounds.max.x - bounds.min.x);
		exitToMenuHeight = Mathf.Abs(bounds.max.y - bounds.min.y);
		
		exitToMenuTransform.localRotation = Quaternion.identity;
		
		BoxCollider exitToMenuCollider = exitToMenu.AddComponent<BoxCollider>();
		exitToMenuCollider.isTrigger = true;
		exitToMenuCollider.size *= 1.25f;
		exitToMenuInstanceID = exitToMenuCollider.GetInstanceID();

		exitToMenu.layer = TagLibrary.LAYER_INTERFACE;
		
		exitToMenu.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		exitToMenu.GetComponent<Renderer>().receiveShadows = false;
		exitToMenu.GetComponent<Renderer>().useLightProbes = false;
		exitToMenu.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		exitToMenuMaterial = exitToMenu.GetComponent<Renderer>().material;
		tempColor = exitToMenuMaterial.color;
		tempColor.a = 0.0f;
		exitToMenuMaterial.color = tempColor;
		
		exitToMenuInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.08f), tempCameraInterface.GetComponent<Camera>());
		exitToMenuOutPosition = exitToMenuInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		exitToMenuTransform.localPosition = exitToMenuOutPosition;
		
		exitToMenu.SetActive(false);
		
		
		nextStage = new GameObject("NextStage");
		
		TextMesh nextStageTextMesh = nextStage.AddComponent<TextMesh>();
		nextStageTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		nextStageTextMesh.anchor = TextAnchor.MiddleRight;
		nextStageTextMesh.text = LocalizationManager.Instance.GetText("GameplayNextStage");
		nextStageTextMesh.color = Color.white;
		nextStage.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		nextStageTransform = nextStage.transform;
		nextStageTransform.parent = tempCameraInterface.transform;
		nextStageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 0.0f);
		
		bounds = nextStageTextMesh.GetComponent<Renderer>().bounds;
		nextStageWidth = Mathf.Abs(bounds.max.x - bounds.min.x);
		nextStageHeight = Mathf.Abs(bounds.max.y - bounds.min.y);
		
		nextStageTransform.localRotation = Quaternion.identity;
		
		BoxCollider nextStageCollider = nextStage.AddComponent<BoxCollider>();
		nextStageCollider.isTrigger = true;
		nextStageCollider.size *= 1.25f;
		nextStageInstanceID = nextStageCollider.GetInstanceID();
		
		nextStage.layer = TagLibrary.LAYER_INTERFACE;
		
		nextStage.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		nextStage.GetComponent<Renderer>().receiveShadows = false;
		nextStage.GetComponent<Renderer>().useLightProbes = false;
		nextStage.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		nextStageMaterial = nextStage.GetComponent<Renderer>().material;
		tempColor = nextStageMaterial.color;
		tempColor.a = 0.0f;
		nextStageMaterial.color = tempColor;
		
		// NextStage uses the same in position, (0.975, 0.24), as resume's single and online slot,
		// so the two buttons share one spot on screen.
		nextStageInPosition = MultiresolutionUtility.CalculatePosition(380, new Vector2(0.975f, 0.24f), tempCameraInterface.GetComponent<Camera>());
		nextStageOutPosition = nextStageInPosition + new Vector3(0.4f, 0, 0) * Screen.width;
		nextStageTransform.localPosition = nextStageOutPosition;
		
		nextStage.SetActive(false);
		
		// The resting and pressed scales for the pause-menu buttons come from resume's x scale.
		// The pressed value is 95% of it, so a resting 1.4 becomes 1.33. This line must stay after
		// resume's scale is set.
		screenInterfaceButtonScale = resumeTransform.localScale.x;
		screenInterfaceButtonPressedScale = screenInterfaceButtonScale * 0.95f;

		// isSwipeAligned starts true once the whole interface exists.
		isSwipeAligned = true;
	}
}
