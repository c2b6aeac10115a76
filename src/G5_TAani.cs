/*
 * Drives the character animations from the Combo_TA LWF data, which SetAni loads through a loader
 * that reads from G5_bundle's resource dictionary. Each public TA method first calls cleanall to
 * detach whatever sits at depths 0 to 8, then attaches one clip at a depth constant, usually with
 * an enter-frame handler. Most handlers stop their clip once it reaches its end, while the idle
 * handler loops part of it. SetAni must run before any other method, since they all use lwf, and
 * G5_bundle must already hold the loaded assets.
 */
using UnityEngine;
using System;

public class G5_TAani:LWFObject{
	/// <summary>
	/// Depths passed to AttachMovie; cleanall clears depths 0 through 8, which covers every one of
	/// these.
	/// </summary>
	const int TA_Idle=0;
	const int TA_Fly=1;
	const int TA_FlyAtk=2;
	const int TA_Stop=3;
	const int TA_Circle=4;
	const int TA_Fall=5;
	const int TA_NextStage=6;
	public G5_soundcontrol Soundcon;
	public G5_loadassetbundle G5_bundle;
	
	public void SetAni(){
		
		// The loader is installed before Load so that the data and texture requests Load makes go
		// through the bundle lambdas below.
		SetLoader();
		Load("Combo_TA",string.Empty,string.Empty,0f, 1f, 0,null);
		TAIdle();
		
	}
	
	public  void TAIdle(){
		cleanall();
		// The Action passed here is the clip's enter-frame handler; the 20 fps rate is set on the
		// whole LWF after the clip is attached.
		lwf.rootMovie.AttachMovie("TA_Idle", "TA_Idle", TA_Idle, false, null, null, null, new Action<LWF.Movie>(testIdle), null, null);
		lwf.SetFrameRate(20);
	}
	private void testIdle(LWF.Movie movie){
		// At frame totalFrames - 1 the clip jumps back to frame 8 and keeps playing, so the early
		// frames play once as an intro. For example, with 30 frames it reaches 29 and then loops
		// frames 8 to 29.
		if(movie.currentFrame == movie.totalFrames - 1)
		{
			movie.GotoAndPlay(8);
			
			
		}
	}
	public void TAFlyLeft(){
		cleanall();
		lwf.rootMovie.AttachMovie("TA_FlyLeft","TA_FlyLeft",TA_Fly,false,null,null,null,new Action<LWF.Movie>(testLeft),null,null);
		
	}
	private void testLeft(LWF.Movie movie){
		// Stops on the final frame so the clip holds its last pose; the other fly, attack, circle,
		// fall and next-stage handlers apply the same check.
		if(movie.currentFrame ==movie.totalFrames){
			movie.Stop();
		}
	}
	public void TAFlyLeftAtk(){
		cleanall();
		lwf.rootMovie.AttachMovie("TA_FlyLeftAtk","TA_FlyLeftAtk",TA_FlyAtk,false,null,null,null,new Action<LWF.Movie>(testLeftAtk),null,null);
		
		
	}
	private void testLeftAtk(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames){
			movie.Stop();
		}
	}
	public void TAFlyRight(){
		cleanall();
		lwf.rootMovie.AttachMovie("TA_FlyRight","TA_FlyRight",TA_Fly,false,null,null,null,new Action<LWF.Movie>(testRight),null,null);
		
		
	}
	private void testRight(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames){
			movie.Stop();
		}
	}
	public void TAFlyRightAtk(){
		cleanall();
		lwf.rootMovie.AttachMovie("TA_RightAtk","TA_RightAtk",TA_FlyAtk,false,null,null,null,new Action<LWF.Movie>(testRightAtk),null,null);
		
		
	}
	private void testRightAtk(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames){
			movie.Stop();
		}
	}
	
	public void TAFlyUp(){
		cleanall();
		lwf.rootMovie.AttachMovie("FlyUp", "FlyUp", TA_Fly, false, null, null, null, new Action<LWF.Movie>(testUp), null, null);
		
	}
	private void testUp(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames){
			movie.Stop();
		}
	}
	public void TAFlyUpAtk(){
		cleanall();
		lwf.rootMovie.AttachMovie("FlyUpAttack","FlyUpAttack",TA_FlyAtk,false,null,null,null,new Action<LWF.Movie>(testUpAtk),null,null);
	}
	private void testUpAtk(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames){
			movie.Stop();
		}
	}
	public void TAFlyDown(){
		cleanall();
		lwf.rootMovie.AttachMovie("TA_FlyDown","TA_FlyDown",TA_Fly,false,null,null,null,new Action<LWF.Movie>(testDown),null,null);
		
	}
	private void testDown(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames){
			movie.Stop();
		}
	}
	public void TAFlyDownAtk(){
		cleanall();
		lwf.rootMovie.AttachMovie("TA_FlyDown_Atk","TA_FlyDown_Atk",TA_FlyAtk,false,null,null,null,new Action<LWF.Movie>(testDownAtk),null,null);
	}
	private void testDownAtk(LWF.Movie movie){
		// This handler stops one frame earlier than the other attack handlers, at totalFrames - 1.
		if(movie.currentFrame ==movie.totalFrames - 1){
			movie.Stop();
		}
	}
	public void TAStop(){
		cleanall();
		// No enter-frame handler is given, so nothing in this class stops or loops this clip.
		lwf.rootMovie.AttachMovie("TA_Stop","TA_Stop",TA_Stop,false,null,null,null,null,null,null);
	}
    
	public void TACircle(){
		cleanall();
		lwf.rootMovie.AttachMovie("TA_Circle","TA_Circle",TA_Circle,false,null,null,null,new Action<LWF.Movie>(testCircle),null,null);
	}
	private void testCircle(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames ){
			movie.Stop();
		}
	}
	public void TAFall(){
		cleanall();
		// Attached at the TA_Circle depth, the same slot that TACircle uses.
		lwf.rootMovie.AttachMovie("TA_Fall","TA_Fall",TA_Circle,false,null,null,null,new Action<LWF.Movie>(testFall),null,null);
	}
	private void testFall(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames ){
			movie.Stop();
		}
	}
	public void TANextstage () {
		cleanall();
		lwf.rootMovie.AttachMovie("TA_NextStage","TA_NextStage",TA_NextStage,false,null,null,null,new Action<LWF.Movie>(testNextStage),null,null);
	}
	private void testNextStage(LWF.Movie movie){
		if(movie.currentFrame ==movie.totalFrames ){
			movie.Stop();
		}
	}
	
	
	
	void cleanall(){
		// Detaches depths 0 through 8 on the root movie, so each new animation starts with none of
		// the earlier clips attached.
		for(int i=0;i<9;i++){
			
			lwf.rootMovie.DetachMovie(i);
		}
	}

    UnityEngine.Object LoadFromAssetBundle(string name)
    {

        // Looks up the exact name LWF asks for; the Dictionary indexer throws KeyNotFoundException
        // when the name is missing.
        return G5_bundle.mResources[name];

    }
    void SetLoader()
    {

        // The data callback casts the asset to TextAsset and returns its bytes, the texture
        // callback casts it to Texture2D, and the third callback is null.
        LWFObject.SetLoader(

            (name) =>
            {
                //LWFResourceLoader回傳Action指定的名稱
                Debug.Log(name);
                //去匯入的Bundle取得對應的檔名
                return ((TextAsset)LoadFromAssetBundle(name)).bytes;
            },
            (name) =>
            {
                //LWF要求要貼圖時提供檔名
                Debug.Log(name);
                //去匯入的Bundle取得對應的貼圖
                return (Texture2D)LoadFromAssetBundle(name);
            }
            ,
            null

        );

    }
}
