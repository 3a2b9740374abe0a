using UnityEngine;

public class EmoticonAnimation : MonoBehaviour 
{
	public int colCount = 4;
	public int rowCount = 2;
	public int rowNumber;
	public int colNumber;
	public int totalCells = 4;
	public int fps = 10;
	
	Vector2 offset;
	
	void Update () 
	{
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}
	
	void SetSpriteAnimation (int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps) 
	{
		// Frame index advances fps times per second and wraps at totalCells.
		int index = (int)(Time.time * fps);
		
		index = index % totalCells;
		
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 sizeScale = new Vector2(sizeX, sizeY);
		
		//split into horizontal and vertical index
		int uIndex = index % colCount;
		// With 4 columns and 4 cells, vIndex is always 0, so one row loops.
		int vIndex = index / colCount;
		
		//build offset -> v coordinate is the bottom of the image in opengl so we need to invert
		float uOffset = (uIndex + colNumber) * sizeScale.x;
		// Texture v starts at the bottom, so rows are counted down from the top: row 0 of 2 gives
		// offset 0.5.
		float vOffset = 1.0f - sizeScale.y - (vIndex + rowNumber) * sizeScale.y;
		Vector2 offset = new Vector2(uOffset, vOffset);
		
		// Writes to the shared material, so every renderer using it moves together.
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", sizeScale);
	}
}
