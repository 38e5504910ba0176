/*
 * Recomputes per-point values for a run of markers in OQOQQQODDQ by passing anchor points and
 * length fractions to OCCOOOQCDQ.i, then writing the returned floats back into the markers. All
 * four methods follow the same path. They collect two leading anchors before start, one anchor per
 * marker up to a clamped end point, and two trailing anchors after end. They then build one
 * fraction per point from each marker's cumulative values divided by its last value. They differ
 * in which point lists, offsets and targets they use: the y of OCOODDDDCD points, the y of
 * OQCCQQQCDD points, rightSurfaceFloatArray, or leftSurfaceFloatArray. All of them read the shared
 * marker list and the OOQDOOQQ flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace EasyRoads3D
{
	/// <summary>@nodoc</summary>
	public partial class OCDQQDODDO 
	{
		/// <summary>@nodoc</summary>
		private void OQCDDCQQOO(int start, int end){
			
			// Fits the y of OCOODDDDCD points. Each anchor is a marker's last OCOODDDDCD point
			// with y raised by that marker's rt. It is then passed through OQDDOCQCQQ together
			// with an OQCCQQQCDD point and ODDQOQOQOQ, and the result replaces it.
			List<Vector3> anchorPoints= new List<Vector3>();
			
			// Math.Max keeps the index at 0 when start is 0. Start has not been raised to 1 yet,
			// so previousMarker is marker 0 for both start 0 and start 1.
			ODOCCCODDC previousMarker= OQOQQQODDQ[Math.Max(start-1,0)];			
			ODOCCCODDC firstMarker   = OQOQQQODDQ[0];
			// Index 1 is read unconditionally, so the list must hold at least two markers.
			ODOCCCODDC secondMarker  = OQOQQQODDQ[1];
			
			Vector3 newVector;
			ODOCCCODDC beforePreviousMarker, lastMarker, marker;
			//step 1: determine outer anchor points;
			if(start>2){
				beforePreviousMarker= OQOQQQODDQ[start-2];
				OOOQDDOQOO(beforePreviousMarker);
		   		newVector = beforePreviousMarker.OCOODDDDCD[beforePreviousMarker.OCOODDDDCD.Count-1];
			
				newVector.y += beforePreviousMarker.rt;
		   		newVector= OQDDOCQCQQ(beforePreviousMarker.OQCCQQQCDD[beforePreviousMarker.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				anchorPoints.Add(newVector);
				
				newVector = previousMarker.OCOODDDDCD[previousMarker.OCOODDDDCD.Count-1];				
				newVector.y += previousMarker.rt;
		   		newVector= OQDDOCQCQQ(previousMarker.OQCCQQQCDD[previousMarker.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
				anchorPoints.Add(newVector);
			}
			else{
				// When OOQDOOQQ is set, the first leading anchor wraps to the second-to-last
				// marker of the list. Otherwise it is the first point of marker 1 raised by marker
				// 0's rt.
				if(OOQDOOQQ){
					lastMarker= OQOQQQODDQ[OQOQQQODDQ.Count-2];
					newVector = lastMarker.OCOODDDDCD[lastMarker.OCOODDDDCD.Count-1];				
					newVector.y+= lastMarker.rt;
		   			newVector= OQDDOCQCQQ(lastMarker.OQCCQQQCDD[lastMarker.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
				else{
					newVector = secondMarker.OCOODDDDCD[0];
					newVector.y += firstMarker.rt;
		   			newVector= OQDDOCQCQQ(secondMarker.OQCCQQQCDD[0],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
				// For start 0 or 1, the second leading anchor repeats that marker 1 point. For
				// start 2 it is the last point of marker 1, which is previousMarker here.
				if(start<2){					
					newVector = secondMarker.OCOODDDDCD[0];
					newVector.y += firstMarker.rt;
		   			newVector= OQDDOCQCQQ(secondMarker.OQCCQQQCDD[0],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
				else{
					newVector = previousMarker.OCOODDDDCD[previousMarker.OCOODDDDCD.Count-1];				
					newVector.y += previousMarker.rt;
		   			newVector= OQDDOCQCQQ(previousMarker.OQCCQQQCDD[previousMarker.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
			}

			//step 2: get segment lengths.
			List<float> segmentLengths = new List<float>();
			
			float segmentLength= 0;
			// A start of 0 is moved to 1, and the write-back loop indexes from this adjusted
			// start, so marker 0 never receives a result.
			if(start==0){
				start=1;
			}
			int endPoint;
			// Clamping to Count-2 keeps the loop bound endPoint+1 inside the list. For example,
			// with 6 markers and end 5, endPoint becomes 4 and the loop stops at marker 5. When
			// end is in range, the loop still visits marker end+1.
			if(end+1>=OQOQQQODDQ.Count){
				endPoint= OQOQQQODDQ.Count-2;
			}
			else{
				endPoint= end;
			}
			// Each visited marker adds all its ODQDCQODDQ values divided by its last one, so each
			// marker's run of fractions ends at 1. For example, 0, 2.5, 5 becomes 0, 0.5, 1. A
			// last value of 0 makes the float division yield infinity or NaN.
			for(int i=start; i<=endPoint+1; i++){
				marker= OQOQQQODDQ[i];
				int arrayPos= marker.ODQDCQODDQ.Count-1;	
				segmentLength= (float)marker.ODQDCQODDQ[arrayPos];
				
				for(int j=0;j<marker.ODQDCQODDQ.Count;j++){
					segmentLengths.Add((float)marker.ODQDCQODDQ[j]/segmentLength);
				}
								
				// add next marker anchor points
				if(i<=endPoint){
					newVector = marker.OCOODDDDCD[marker.OCOODDDDCD.Count-1];				
					newVector.y += marker.rt;
					newVector = OQDDOCQCQQ(marker.OQCCQQQCDD[marker.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
					// OCQQOCCQCD is set to 0 on each marker that becomes an anchor in this loop,
					// and also on the stopper and the end+1 marker below.
					marker.OCQQOCCQCD=0;
					anchorPoints.Add(newVector);
				}
				segmentLength=0;
			}
			
			//add anchor points for the last 2 nodes;
			ODOCCCODDC node = OQOQQQODDQ[OQOQQQODDQ.Count-1];
			ODOCCCODDC stopper;
			// The first trailing anchor is marker end+1 when that exists. Otherwise it is the last
			// marker, and both remaining branches build the same point from it.
			if(OQOQQQODDQ.Count>end+1){
				stopper= OQOQQQODDQ[end+1];
				newVector = stopper.OCOODDDDCD[stopper.OCOODDDDCD.Count-1];				
				newVector.y+= stopper.rt;
				newVector= OQDDOCQCQQ(stopper.OQCCQQQCDD[stopper.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
				stopper.OCQQOCCQCD=0;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				newVector = node.OCOODDDDCD[node.OCOODDDDCD.Count-1];				
				newVector.y+= node.rt;
				newVector= OQDDOCQCQQ(node.OQCCQQQCDD[node.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
				node.OCQQOCCQCD=0;
				anchorPoints.Add(newVector);
			}
			else{
				newVector = node.OCOODDDDCD[node.OCOODDDDCD.Count-1];				
				newVector.y+= node.rt;
				newVector= OQDDOCQCQQ(node.OQCCQQQCDD[node.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
				node.OCQQOCCQCD=0;
				anchorPoints.Add(newVector);
			}
			
			ODOCCCODDC afterNext;
			
			// The second trailing anchor is marker end+2, or marker end+1 if end+2 is past the
			// list. If end is the last index, it wraps to marker 1 under OOQDOOQQ or repeats the
			// last marker. When end is Count or more, no branch runs and only one trailing anchor
			// is added.
			if(OQOQQQODDQ.Count>end+2){
				afterNext = OQOQQQODDQ[end+2];				
				newVector = afterNext.OCOODDDDCD[afterNext.OCOODDDDCD.Count-1];				
				newVector.y+= afterNext.rt;
				newVector= OQDDOCQCQQ(afterNext.OQCCQQQCDD[afterNext.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end+1){
				afterNext = OQOQQQODDQ[end+1];				
				newVector = afterNext.OCOODDDDCD[afterNext.OCOODDDDCD.Count-1];				
				newVector.y+= afterNext.rt;
				newVector= OQDDOCQCQQ(afterNext.OQCCQQQCDD[afterNext.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
				afterNext.OCQQOCCQCD=0;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				if(OOQDOOQQ){
					newVector = secondMarker.OCOODDDDCD[secondMarker.OCOODDDDCD.Count-1];				
					newVector.y+= secondMarker.rt;
					newVector= OQDDOCQCQQ(secondMarker.OQCCQQQCDD[secondMarker.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}else{
					newVector = node.OCOODDDDCD[node.OCOODDDDCD.Count-1];				
					newVector.y+= node.rt;
					newVector= OQDDOCQCQQ(node.OQCCQQQCDD[node.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
			}
			
			
			// OCCOOOQCDQ.i takes the anchors, the fractions, 0 and this. It fills the first ref
			// list with the floats that the loop below writes back.
			OCCOOOQCDQ boceng = new OCCOOOQCDQ();
			
			List<float> rightIndents = new List<float>();
			List<Vector3> anchorPositions = new List<Vector3>();
			boceng.i(anchorPoints, segmentLengths, 0, this, ref rightIndents, ref anchorPositions);
			
			// The write-back walks the returned floats in order. positionCounter indexes the
			// current marker's OCOODDDDCD list, and after that list's last point markerCounter
			// moves on to the next marker. With three points per marker, entries 0-2 go to marker
			// start and entry 3 goes to point 0 of marker start+1.
			int positionCounter= 0;
			int markerCounter=0;
			
			for(int i=0; i< rightIndents.Count; i++){	

				ODOCCCODDC edittedMarker= OQOQQQODDQ[start+markerCounter];
					newVector = edittedMarker.OCOODDDDCD[positionCounter];
				
				//adjust markerIndent;
				newVector.y= (float)rightIndents[i];
				edittedMarker.OCOODDDDCD[positionCounter]= newVector;
				if(positionCounter==edittedMarker.OCOODDDDCD.Count-1){
					//switch marker
					markerCounter++;
					positionCounter=0;
				}
				else{
					positionCounter++;
				}
			}
		}//end ocddcqqoo
		
		/// <summary>@nodoc</summary>
		private void OOCDQCCODO(int start, int end){
			
			// Mirrors the method above for the other point list. Anchors are last OQCCQQQCDD
			// points raised by lt and paired with the OCOODDDDCD point at the same index.
			// OCQCCDDOCC is the field set to 0, and the results become the y of OQCCQQQCDD points.
			List<Vector3> anchorPoints= new List<Vector3>();
			//declare outer constraints
			ODOCCCODDC previousMarker= OQOQQQODDQ[Math.Max(start-1,0)];			
			ODOCCCODDC firstMarker   = OQOQQQODDQ[0];
			ODOCCCODDC secondMarker  = OQOQQQODDQ[1];

			Vector3 newVector;
			
			ODOCCCODDC beforePreviousMarker, lastMarker;
			
			//step 1: determine outer anchor points;
			
			if(start>2){
				beforePreviousMarker= OQOQQQODDQ[start-2];
		   		newVector = beforePreviousMarker.OQCCQQQCDD[beforePreviousMarker.OQCCQQQCDD.Count-1];
			
				newVector.y += beforePreviousMarker.lt;
		   		newVector= OQDDOCQCQQ(beforePreviousMarker.OCOODDDDCD[beforePreviousMarker.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				anchorPoints.Add(newVector);
				
				newVector = previousMarker.OQCCQQQCDD[previousMarker.OQCCQQQCDD.Count-1];				
				newVector.y += previousMarker.lt;
		   		newVector= OQDDOCQCQQ(previousMarker.OCOODDDDCD[previousMarker.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				anchorPoints.Add(newVector);
			}
			else{
				// When OOQDOOQQ is set, this method also wraps the first leading anchor to the
				// second-to-last marker, taking lt instead of rt.
				if(OOQDOOQQ){
					lastMarker= OQOQQQODDQ[OQOQQQODDQ.Count-2];
					newVector = lastMarker.OQCCQQQCDD[lastMarker.OQCCQQQCDD.Count-1];				
					newVector.y+= lastMarker.lt;
		   			newVector= OQDDOCQCQQ(lastMarker.OCOODDDDCD[lastMarker.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
				else{
					newVector = secondMarker.OQCCQQQCDD[0];
					
					newVector.y += firstMarker.lt;
		   			newVector= OQDDOCQCQQ(secondMarker.OCOODDDDCD[0],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
				if(start<2){
					newVector = secondMarker.OQCCQQQCDD[0];
					newVector.y+= firstMarker.lt;
		   			newVector= OQDDOCQCQQ(secondMarker.OCOODDDDCD[0],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
				else{
					newVector = previousMarker.OQCCQQQCDD[previousMarker.OCOODDDDCD.Count-1];				
					newVector.y += previousMarker.lt;
		   			newVector= OQDDOCQCQQ(previousMarker.OCOODDDDCD[previousMarker.OCOODDDDCD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
			}
			
			//step 2: get segment lengths.
			List<float> segmentLengths = new List<float>();
			
			ODOCCCODDC marker;
			float segmentLength= 0;
			if(start==0){
				start=1;
			}
			int endPoint;
			if(end+1>=OQOQQQODDQ.Count){
				endPoint= OQOQQQODDQ.Count-2;
			}
			else{
				endPoint= end;
			}
			// Fractions here come from ODOCDOQDCC instead of ODQDCQODDQ; the first indent method
			// below uses the same list.
			for(int i=start; i<=endPoint+1; i++){
				marker= OQOQQQODDQ[i];
				int arrayPos= marker.ODOCDOQDCC.Count-1;	
				segmentLength= (float)marker.ODOCDOQDCC[arrayPos];
				
				for(int j=0;j<marker.ODOCDOQDCC.Count;j++){
					segmentLengths.Add((float)marker.ODOCDOQDCC[j]/segmentLength);
				}
								
				// add next marker anchor points
				if(i<=endPoint){
					newVector = marker.OQCCQQQCDD[marker.OQCCQQQCDD.Count-1];				
					newVector.y += marker.lt;
					newVector= OQDDOCQCQQ(marker.OCOODDDDCD[marker.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
					marker.OCQCCDDOCC= 0;
					anchorPoints.Add(newVector);
				}
				segmentLength=0;
			}
			//add anchor points for the last 2 nodes;
			ODOCCCODDC node = OQOQQQODDQ[OQOQQQODDQ.Count-1];

			ODOCCCODDC stopper;
			if(OQOQQQODDQ.Count>end+1){
				stopper= OQOQQQODDQ[end+1];
				newVector = stopper.OQCCQQQCDD[stopper.OQCCQQQCDD.Count-1];				
				newVector.y+= stopper.lt;
				newVector= OQDDOCQCQQ(stopper.OCOODDDDCD[stopper.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				stopper.OCQCCDDOCC= 0;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				newVector = node.OQCCQQQCDD[node.OQCCQQQCDD.Count-1];				
				newVector.y+= node.lt;
				newVector= OQDDOCQCQQ(node.OCOODDDDCD[node.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				node.OCQCCDDOCC= 0;
				anchorPoints.Add(newVector);
			}
			else{
				newVector = node.OQCCQQQCDD[node.OQCCQQQCDD.Count-1];				
				newVector.y+= node.lt;
				newVector= OQDDOCQCQQ(node.OCOODDDDCD[node.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				node.OCQCCDDOCC= 0;
				anchorPoints.Add(newVector);
			}
			ODOCCCODDC afterNext;
			
			if(OQOQQQODDQ.Count>end+2){
				afterNext = OQOQQQODDQ[end+2];				
				newVector = afterNext.OQCCQQQCDD[afterNext.OQCCQQQCDD.Count-1];				
				newVector.y+= afterNext.lt;
				newVector= OQDDOCQCQQ(afterNext.OCOODDDDCD[afterNext.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end+1){
				afterNext = OQOQQQODDQ[end+1];				
				newVector = afterNext.OQCCQQQCDD[afterNext.OQCCQQQCDD.Count-1];				
				newVector.y+= afterNext.lt;
				newVector= OQDDOCQCQQ(afterNext.OCOODDDDCD[afterNext.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
				afterNext.OCQCCDDOCC= 0;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				if(OOQDOOQQ){
					newVector = secondMarker.OQCCQQQCDD[secondMarker.OQCCQQQCDD.Count-1];				
					newVector.y+= secondMarker.lt;
					newVector= OQDDOCQCQQ(secondMarker.OCOODDDDCD[secondMarker.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}else{
					newVector = node.OQCCQQQCDD[node.OQCCQQQCDD.Count-1];				
					newVector.y+= node.lt;
					newVector= OQDDOCQCQQ(node.OCOODDDDCD[node.OQCCQQQCDD.Count-1],newVector, ODDQOQOQOQ);
					anchorPoints.Add(newVector);
				}
			}
			OCCOOOQCDQ boceng = new OCCOOOQCDQ();
			
			List<float> rightIndents = new List<float>();
			List<Vector3>anchorPositions = new List<Vector3>();
			boceng.i(anchorPoints, segmentLengths, 0, this, ref rightIndents, ref anchorPositions);
			
			int positionCounter= 0;
			int markerCounter=0;
			
			// Results land on OQCCQQQCDD y values, from marker start onward. The counters step to
			// the next marker after each marker's last OQCCQQQCDD point.
			for(int i=0; i< rightIndents.Count; i++){	
				ODOCCCODDC edittedMarker= OQOQQQODDQ[start+markerCounter];
				newVector = edittedMarker.OQCCQQQCDD[positionCounter];
				
				//adjust markerIndent;
				newVector.y= (float)rightIndents[i];
				edittedMarker.OQCCQQQCDD[positionCounter]= newVector;
				if(positionCounter==edittedMarker.OQCCQQQCDD.Count-1){
					//switch marker
					markerCounter++;
					positionCounter=0;
				}
				else{
					positionCounter++;
				}
			}
		}
		
		// INDENTS
		/// <summary>@nodoc</summary>
		public void OOQDDCOCOD(int start, int end){
			
			// Produces indent values instead of point heights. Most anchors are a marker's last
			// OQCCQQQCDD point moved by li along the vector returned by OOOQDDOQOO, with y
			// replaced by li. The fitted y therefore carries the indent amount, while x and z
			// carry the position.
			List<Vector3> anchorPoints= new List<Vector3>();
			//declare outer constraints
			ODOCCCODDC previousMarker= OQOQQQODDQ[Math.Max(start-1,0)];		
			ODOCCCODDC firstMarker   = OQOQQQODDQ[0];
			ODOCCCODDC secondMarker  = OQOQQQODDQ[1];
			ODOCCCODDC lastMarker;
			Vector3 newVector, direction;
			ODOCCCODDC beforePreviousMarker;
			//step 1: determine outer anchor points;	
			if(start>2){
				// With start above 2, the last OOCDQQOQCO point of marker start-2 is added twice,
				// with y set to its li, so there are still two leading anchors. This point has no
				// direction offset.
				beforePreviousMarker= OQOQQQODDQ[start-2];
		   		newVector = beforePreviousMarker.OOCDQQOQCO[beforePreviousMarker.OOCDQQOQCO.Count-1];
			
				newVector.y = beforePreviousMarker.li;
				anchorPoints.Add(newVector);
				anchorPoints.Add(newVector);
			}
			else{
				
				if(OOQDOOQQ){
					lastMarker= OQOQQQODDQ[OQOQQQODDQ.Count-2];
					direction = OOOQDDOQOO(lastMarker);
					newVector = lastMarker.OQCCQQQCDD[lastMarker.OQCCQQQCDD.Count-1]+(float)lastMarker.li*direction;

 					// In the wrapped case, the anchor that is added is the last OOCDQQOQCO point
 					// of the second-to-last marker, with y set to its li.
 					newVector = lastMarker.OOCDQQOQCO[lastMarker.OOCDQQOQCO.Count-1];				
					newVector.y=lastMarker.li;
					anchorPoints.Add(newVector);
				}
				else{
					direction = OOOQDDOQOO(secondMarker);
					newVector = secondMarker.OQCCQQQCDD[0]+(float)secondMarker.li*direction;
					
					newVector.y=secondMarker.li;
					
					anchorPoints.Add(newVector);
				}
				// For start below 2, the anchor uses marker 1's first point and direction but
				// marker 0's li.
				if(start<2){					
					direction = OOOQDDOQOO(secondMarker);
					newVector = secondMarker.OQCCQQQCDD[0]+(float)firstMarker.li*direction;
					
					newVector.y=firstMarker.li;
					anchorPoints.Add(newVector);
				}
				else{
					direction = OOOQDDOQOO(previousMarker);
					newVector = previousMarker.OQCCQQQCDD[previousMarker.OQCCQQQCDD.Count-1]+previousMarker.li*direction;
					
					newVector.y = previousMarker.li; 
					anchorPoints.Add(newVector);
				}
			}
			//step 2: get segment lengths.
			List<float> segmentLengths = new List<float>();
			
			ODOCCCODDC marker;
			float segmentLength= 0;
			if(start==0){
				start=1;
			}
			int endPoint;
			if(end+1>=OQOQQQODDQ.Count){
				endPoint= OQOQQQODDQ.Count-2;
			}
			else{
				endPoint= end;
			}
			// Each marker's ODOCDOQDCC values are normalised by their last entry, as in the method
			// above.
			for(int i=start; i<=endPoint+1; i++){
				marker= OQOQQQODDQ[i];
				int arrayPos= marker.ODOCDOQDCC.Count-1;	
				segmentLength= (float)marker.ODOCDOQDCC[arrayPos];
				
				for(int j=0;j<marker.ODOCDOQDCC.Count;j++){
					segmentLengths.Add((float)marker.ODOCDOQDCC[j]/segmentLength);
				}
								
				// add next marker anchor points
				if(i<=endPoint){
					
					direction = OOOQDDOQOO(marker);
					newVector = marker.OQCCQQQCDD[marker.OQCCQQQCDD.Count-1]+(float)marker.li*direction;
					
					newVector.y=marker.li;
					anchorPoints.Add(newVector);
				}
				segmentLength=0;
			}
			
			//add anchor points for the last 2 nodes;
			ODOCCCODDC node = OQOQQQODDQ[OQOQQQODDQ.Count-1];
			ODOCCCODDC stopper;

			if(OQOQQQODDQ.Count>end+1){
				stopper= OQOQQQODDQ[end+1];
				direction = OOOQDDOQOO(stopper);
				newVector = stopper.OQCCQQQCDD[stopper.OQCCQQQCDD.Count-1]+(float)stopper.li*direction;
				newVector.y=stopper.li;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				direction = OOOQDDOQOO(node);
				newVector = node.OQCCQQQCDD[node.OQCCQQQCDD.Count-1]+(float)node.li*direction;
				newVector.y=node.li;
				anchorPoints.Add(newVector);
			}
			else{
				direction = OOOQDDOQOO(node);
				newVector = node.OQCCQQQCDD[node.OQCCQQQCDD.Count-1]+(float)node.li*direction;
				newVector.y=node.li;
				anchorPoints.Add(newVector);
			}
			ODOCCCODDC afterNext;
			
			// In the first two branches, the second trailing anchor is a raw OQCCQQQCDD point with
			// y set to li, without the direction offset used for the other anchors.
			if(OQOQQQODDQ.Count>end+2){
				afterNext = OQOQQQODDQ[end+2];
				newVector = afterNext.OQCCQQQCDD[afterNext.OOCDQQOQCO.Count-1];
				
				newVector.y=afterNext.li;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end+1){
				afterNext = OQOQQQODDQ[end+1];
				newVector = afterNext.OQCCQQQCDD[afterNext.OQCCQQQCDD.Count-1];
				
				newVector.y=afterNext.li;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				if(OOQDOOQQ){
					direction = OOOQDDOQOO(secondMarker);
					newVector = secondMarker.OQCCQQQCDD[secondMarker.OQCCQQQCDD.Count-1]+(float)secondMarker.li*direction;
					newVector.y=secondMarker.li;
					anchorPoints.Add(newVector);
				}else{
					direction = OOOQDDOQOO(node);
					newVector = node.OQCCQQQCDD[node.OQCCQQQCDD.Count-1]+(float)node.li*direction;
					newVector.y=node.li;
					
					anchorPoints.Add(newVector);
				}
			}
			OCCOOOQCDQ boceng = new OCCOOOQCDQ();
			
			List<float> rightIndents = new List<float>();
			List<Vector3> anchorPositions = new List<Vector3>();
			boceng.i(anchorPoints, segmentLengths, 0, this, ref rightIndents, ref anchorPositions);
			int positionCounter= 0;
			int markerCounter=0;
			
			// The results are stepped against each marker's OOCDQQOQCO count. Each returned float
			// is written into rightSurfaceFloatArray at the point's index.
			for(int i=0; i< rightIndents.Count; i++){	

				ODOCCCODDC edittedMarker= OQOQQQODDQ[start+markerCounter];

				edittedMarker.rightSurfaceFloatArray[positionCounter]= (float)rightIndents[i];
				// RecalculateRightIndent runs right after each store, so it sees the new value for
				// that marker and index.
				RecalculateRightIndent(edittedMarker, positionCounter);				
				if(positionCounter==edittedMarker.OOCDQQOQCO.Count-1){
					//switch marker
					markerCounter++;
					positionCounter=0;
				}
				else{
					positionCounter++;
				}
			}
		}
		
		/// <summary>
		/// Counterpart of the method above for the opposite side. Anchors are last OCOODDDDCD
		/// points moved by ri along the negated OOOQDDOQOO vector, with y set to ri. Fractions come
		/// from ODQDCQODDQ, and results go to leftSurfaceFloatArray.
		/// </summary>
		public void ODQQOQCCQC(int start, int end){
			
			List<Vector3> anchorPoints= new List<Vector3>();
			//declare outer constraints
			ODOCCCODDC previousMarker= OQOQQQODDQ[Math.Max(start-1,0)];			
			ODOCCCODDC firstMarker   = OQOQQQODDQ[0];
			ODOCCCODDC secondMarker  = OQOQQQODDQ[1];
			Vector3 newVector, direction;
			ODOCCCODDC beforePreviousMarker;
			ODOCCCODDC lastMarker;
			//step 1: determine outer anchor points;
			if(start>2){
				// With start above 2, the last ODDQQCQCOQ point of marker start-2 is added twice,
				// with y set to ri, and without a direction offset.
				beforePreviousMarker= OQOQQQODDQ[start-2];
		   		newVector = beforePreviousMarker.ODDQQCQCOQ[beforePreviousMarker.ODDQQCQCOQ.Count-1];
			
				newVector.y = beforePreviousMarker.ri;
				anchorPoints.Add(newVector);
				anchorPoints.Add(newVector);
			}
			else{				
				if(OOQDOOQQ){
					lastMarker= OQOQQQODDQ[OQOQQQODDQ.Count-2];
					direction = OOOQDDOQOO(lastMarker);
					newVector = lastMarker.OCOODDDDCD[lastMarker.OCOODDDDCD.Count-1]+(float)lastMarker.ri*-direction;
					
 					// In the wrapped case, the anchor that is added is the last ODDQQCQCOQ point
 					// of the second-to-last marker, with y set to its ri.
 					newVector = lastMarker.ODDQQCQCOQ[lastMarker.ODDQQCQCOQ.Count-1];				
					newVector.y=lastMarker.ri;
					anchorPoints.Add(newVector);
				}
				else{
					direction = OOOQDDOQOO(secondMarker);
					newVector = secondMarker.OCOODDDDCD[0]+(float)secondMarker.ri*-direction;
					
					newVector.y=secondMarker.ri;
					
					anchorPoints.Add(newVector);
				}
				// For start below 2, the anchor uses marker 1's first OCOODDDDCD point and
				// direction but marker 0's ri.
				if(start<2){					
					direction = OOOQDDOQOO(secondMarker);
					newVector = secondMarker.OCOODDDDCD[0]+(float)firstMarker.ri*-direction;
					
					newVector.y=firstMarker.ri;
					anchorPoints.Add(newVector);
				}
				else{
					direction = OOOQDDOQOO(previousMarker);
					newVector = previousMarker.OCOODDDDCD[previousMarker.OCOODDDDCD.Count-1]+previousMarker.ri*-direction;
					
					newVector.y = previousMarker.ri; 
					anchorPoints.Add(newVector);
				}
			}
			//step 2: get segment lengths.
			List<float> segmentLengths = new List<float>();
			
			ODOCCCODDC marker;
			float segmentLength= 0;
			if(start==0){
				start=1;
			}
			int endPoint;
			if(end+1>=OQOQQQODDQ.Count){
				endPoint= OQOQQQODDQ.Count-2;
			}
			else{
				endPoint= end;
			}
			for(int i=start; i<=endPoint+1; i++){
				marker= OQOQQQODDQ[i];
				int arrayPos= marker.ODQDCQODDQ.Count-1;	
				segmentLength= (float)marker.ODQDCQODDQ[arrayPos];
				for(int j=0;j<marker.ODQDCQODDQ.Count;j++){
					segmentLengths.Add((float)marker.ODQDCQODDQ[j]/segmentLength);
				}
								
				// add next marker anchor points
				if(i<=endPoint){
					direction = OOOQDDOQOO(marker);
					// Negating the direction moves the anchor the opposite way from the li offset
					// used in the method above.
					newVector = marker.OCOODDDDCD[marker.OCOODDDDCD.Count-1]+(float)marker.ri*-direction;
					
					newVector.y=marker.ri;
					anchorPoints.Add(newVector);
				}
				segmentLength=0;
			}
			
			//add anchor points for the last 2 nodes;
			ODOCCCODDC node = OQOQQQODDQ[OQOQQQODDQ.Count-1];
			ODOCCCODDC stopper;
			if(OQOQQQODDQ.Count>end+1){
				stopper= OQOQQQODDQ[end+1];
				direction =OOOQDDOQOO(stopper);
				newVector = stopper.OCOODDDDCD[stopper.OCOODDDDCD.Count-1]+(float)stopper.ri*-direction;
				newVector.y=stopper.ri;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				direction = OOOQDDOQOO(node);
				newVector = node.OCOODDDDCD[node.OCOODDDDCD.Count-1]+(float)node.ri*-direction;
				newVector.y=node.ri;
				anchorPoints.Add(newVector);
			}
			else{
				direction = OOOQDDOQOO(node);
				newVector = node.OCOODDDDCD[node.OCOODDDDCD.Count-1]+(float)node.ri*-direction;
				newVector.y=node.ri;
				anchorPoints.Add(newVector);
			
			}
			ODOCCCODDC afterNext;
			
			// In the first two branches, the second trailing anchor is a raw OCOODDDDCD point with
			// y set to ri, and no offset is applied.
			if(OQOQQQODDQ.Count>end+2){
				afterNext = OQOQQQODDQ[end+2];
				newVector = afterNext.OCOODDDDCD[afterNext.ODDQQCQCOQ.Count-1];
				
				newVector.y=afterNext.ri;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end+1){
				afterNext = OQOQQQODDQ[end+1];
				newVector = afterNext.OCOODDDDCD[afterNext.OCOODDDDCD.Count-1];
				newVector.y=afterNext.ri;
				anchorPoints.Add(newVector);
			}else if(OQOQQQODDQ.Count>end){
				if(OOQDOOQQ){
					direction = OOOQDDOQOO(secondMarker);
					newVector = secondMarker.OCOODDDDCD[secondMarker.OCOODDDDCD.Count-1]+(float)secondMarker.ri*-direction;
					newVector.y=secondMarker.ri;
					anchorPoints.Add(newVector);
				}else{
					direction = OOOQDDOQOO(node);
					newVector = node.OCOODDDDCD[node.OCOODDDDCD.Count-1]+(float)node.ri*-direction;

					newVector.y=node.ri;
					anchorPoints.Add(newVector);
				}
			}
			OCCOOOQCDQ boceng = new OCCOOOQCDQ();
			
			List<float> leftIndents = new List<float>();
			List<Vector3> anchorPositions = new List<Vector3>();
			boceng.i(anchorPoints, segmentLengths, 0, this, ref leftIndents, ref anchorPositions);
			
			int positionCounter= 0;
			int markerCounter=0;
			
			// The results are stepped against each marker's ODDQQCQCOQ count, starting at the
			// adjusted start.
			for(int i=0; i< leftIndents.Count; i++){	
				ODOCCCODDC edittedMarker= OQOQQQODDQ[start+markerCounter];
				
				edittedMarker.leftSurfaceFloatArray[positionCounter]= (float)leftIndents[i];
				// RecalculateLeftIndents runs after each store, so it sees the updated
				// leftSurfaceFloatArray entry for that marker and index.
				RecalculateLeftIndents(edittedMarker, positionCounter);
				
				if(positionCounter==edittedMarker.ODDQQCQCOQ.Count-1){
					//switch marker
					markerCounter++;
					positionCounter=0;
				}
				else{
					positionCounter++;
				}
			}
		}
	}//class
}//namespace
