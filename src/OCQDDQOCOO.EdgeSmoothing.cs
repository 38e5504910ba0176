/*
 * Five methods rebuild one per-point value along the road markers in OQOOQQCDQD, from index start
 * up to a clamped end. Each follows the same path: collect control points from the markers around
 * and inside the range, collect per-point length fractions, pass both to OCDQDCQDQQ.i, then write
 * the returned floats back in order, point by point and marker by marker. Two methods rewrite the
 * y of OQCOODCCCQ or OQCCODCCOC points, two store indent values and offset points and fill
 * roadObjectScript.liArray or riArray, and one fills lsFloatArray and roadObjectScript.lsArray.
 * All of them share OOQDOOQQ, which picks where the lead-in and trailing points come from. Each
 * method reads marker index 1 unconditionally, so it needs at least two markers.
 */
using UnityEngine;
using System.Collections;

namespace EasyRoads3D
{
	public partial class OCQDDQOCOO
	{
		
		/// <summary>
		/// Control points are the last OQCOODCCCQ point of each contributing marker, raised by that
		/// marker's rt and passed to ExtendPast with the OQCCODCCOC point at the same index and
		/// OQQDQQDOCQ; the smoothed floats replace the y of OQCOODCCCQ points.
		/// </summary>
		private void SmoothRightEdgeHeights(int start, int end) {
			ArrayList vectorList=new ArrayList();
		
			OQCOCDCODC prevMarker=OQOOQQCDQD[start>0 ? start-1 : 0];
			OQCOCDCODC markerZero=OQOOQQCDQD[0];
			OQCOCDCODC markerOne=OQOOQQCDQD[1];
			
			
			Vector3 tmp;
			
			// Two lead-in control points come before the range. When start is above 2 they are
			// taken from markers start-2 and start-1.
			if (start>2) {
				OQCOCDCODC prePrevMarker=OQOOQQCDQD[start-2];
				this.LastAcrossDirection(prePrevMarker);
				tmp=prePrevMarker.OQCOODCCCQ[prePrevMarker.OQCOODCCCQ.Count-1];
				tmp.y=tmp.y+prePrevMarker.rt;
				tmp=this.ExtendPast(prePrevMarker.OQCCODCCOC[prePrevMarker.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
				vectorList.Add(tmp);
				
				tmp=prevMarker.OQCOODCCCQ[prevMarker.OQCOODCCCQ.Count-1];
				tmp.y=tmp.y+prevMarker.rt;
				tmp=this.ExtendPast(prevMarker.OQCCODCCOC[prevMarker.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
				vectorList.Add(tmp);
			
				
			} else {
				// For start 0 to 2, the first lead-in comes from the second-to-last marker when
				// OOQDOOQQ is set. Otherwise it is marker 1's first point, lifted by marker 0's
				// rt.
				if (this.OOQDOOQQ) {
					OQCOCDCODC last=OQOOQQCDQD[OQOOQQCDQD.Count-2];
					tmp=last.OQCOODCCCQ[last.OQCOODCCCQ.Count-1];
					tmp.y=tmp.y+last.rt;
					tmp=this.ExtendPast(last.OQCCODCCOC[last.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				} else {
					tmp=markerOne.OQCOODCCCQ[0];
					tmp.y=tmp.y+markerZero.rt;
					tmp=this.ExtendPast(markerOne.OQCCODCCOC[0],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				}
				
				// Second lead-in: marker 1's first point again when start is 0 or 1; when start is
				// 2 it is prevMarker, which is marker 1, at its last point.
				if (start<2) {
					tmp=markerOne.OQCOODCCCQ[0];
					tmp.y=tmp.y+markerZero.rt;
					tmp=this.ExtendPast(markerOne.OQCCODCCOC[0],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				} else {
					tmp=prevMarker.OQCOODCCCQ[prevMarker.OQCOODCCCQ.Count-1];
					tmp.y=tmp.y+(prevMarker.rt);
					tmp=this.ExtendPast(prevMarker.OQCCODCCOC[prevMarker.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				}
				
			}
		
			
			ArrayList lengthList=new ArrayList();
			float i=0;
			// Marker 0 is never rewritten. The lead-in choices above were already made with the
			// caller's original start, before this bump.
			if (start==0) {
				start=1;
			}
			
			
			
			
			
			int endd;
			// Clamps endd so the loop below, which reaches endd+1, stays in range. With 5 markers
			// and end 4, endd becomes 3 and j stops at 4; with end 2, endd stays 2 and j stops at
			// 3.
			if (end+1>=OQOOQQCDQD.Count) {
				endd=this.OQOOQQCDQD.Count-2;
			} else  {
				endd=end;
			}
		
			
			OQCOCDCODC itm;
			// Fractions are gathered for markers start..endd+1, but control points only for
			// start..endd. The point for marker endd+1 is added by the first trailing block.
			for (int j=start; j<=endd+1; j++) {
				itm=this.OQOOQQCDQD[j];
				int s=itm.ODCDQODOQO.Count-1;
				// Each ODCDQODOQO entry is divided by the marker's last entry, so that entry
				// becomes 1; for example 0, 2.5, 5 gives 0, 0.5, 1. A last entry of 0 would give
				// non-finite fractions.
				i=itm.ODCDQODOQO[s];
				for (int k=0; k<itm.ODCDQODOQO.Count; k++) {
					lengthList.Add(itm.ODCDQODOQO[k]/i);
				}
				
				if (j<=endd) {
					tmp=itm.OQCOODCCCQ[itm.OQCOODCCCQ.Count-1];
					tmp.y=tmp.y+itm.rt;
					tmp=this.ExtendPast(itm.OQCCODCCOC[itm.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
					// OCDCQDCOOQ is reset to 0 on every marker that contributes a control point
					// here or in the first trailing point.
					itm.OCDCQDCOOQ=0;
					vectorList.Add(tmp);
				}
				i=0;
				
				
			} //for loop
			
			
		
			// First trailing point: marker end+1 when it exists, otherwise the last marker. Both
			// remaining branches do the same thing.
			OQCOCDCODC itm2=OQOOQQCDQD[OQOOQQCDQD.Count-1];
			if (OQOOQQCDQD.Count>end+1) {
				itm=OQOOQQCDQD[end+1];
				tmp=itm.OQCOODCCCQ[itm.OQCOODCCCQ.Count-1];
				tmp.y=tmp.y+itm.rt;
				tmp=this.ExtendPast(itm.OQCCODCCOC[itm.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);	
				itm.OCDCQDCOOQ=0;
				vectorList.Add(tmp);
			} else if (OQOOQQCDQD.Count>end) {
				tmp=itm2.OQCOODCCCQ[itm2.OQCOODCCCQ.Count-1];
				tmp.y=tmp.y+itm2.rt;
				tmp=this.ExtendPast(itm2.OQCCODCCOC[itm2.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);	
				itm2.OCDCQDCOOQ=0;
				vectorList.Add(tmp);
			} else {
				tmp=itm2.OQCOODCCCQ[itm2.OQCOODCCCQ.Count-1];
				tmp.y=tmp.y+itm2.rt;
				tmp=this.ExtendPast(itm2.OQCCODCCOC[itm2.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
				itm2.OCDCQDCOOQ=0;
				vectorList.Add(tmp);
			}
			
			// Second trailing point: marker end+2, else end+1 again. Else, while end is still
			// below the count, it is marker 1's last point if OOQDOOQQ is set, or the last marker
			// again. With end at or past the count, no second point is added. Example: 6 markers,
			// start 0, end 3, OOQDOOQQ false gives lead-ins from marker 1 twice, points from
			// markers 1 to 3, and trailing points from markers 4 and 5, seven in all.
			if (OQOOQQCDQD.Count>end+2) {
				itm=OQOOQQCDQD[end+2];
				tmp=itm.OQCOODCCCQ[itm.OQCOODCCCQ.Count-1];
				tmp.y=tmp.y+itm.rt;
				tmp=this.ExtendPast(itm.OQCCODCCOC[itm.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
				vectorList.Add(tmp);
			} else if (OQOOQQCDQD.Count>end+1) {
				OQCOCDCODC last=OQOOQQCDQD[end+1];
				tmp=last.OQCOODCCCQ[last.OQCOODCCCQ.Count-1];
				tmp.y=tmp.y+last.rt;
				tmp=this.ExtendPast(last.OQCCODCCOC[last.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);	
				last.OCDCQDCOOQ=0;
				vectorList.Add(tmp);
			} else if (OQOOQQCDQD.Count>end) {
				if (this.OOQDOOQQ) {
					tmp=markerOne.OQCOODCCCQ[markerOne.OQCOODCCCQ.Count-1];
					tmp.y=tmp.y+markerOne.rt;
					tmp=this.ExtendPast(markerOne.OQCCODCCOC[markerOne.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				} else {
					tmp=itm2.OQCOODCCCQ[itm2.OQCOODCCCQ.Count-1];
			        tmp.y=tmp.y+itm2.rt;
			        tmp=this.ExtendPast(itm2.OQCCODCCOC[itm2.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
			        vectorList.Add(tmp);
				}
			}
			OCDQDCQDQQ n=new OCDQDCQDQQ();
			// The returned list holds boxed floats, which are cast back to float below.
			ArrayList liftsDataListToAdd=n.i(vectorList,lengthList,0,this);
			
			
			
			int mpLoopCounter=0;
			int nextRoadIndex=0;
			// Results fill marker start's OQCOODCCCQ points from index 0 and move to the next
			// marker after its last index; only y changes. More results than these points would
			// index past the marker list.
			for (int k=0; k<liftsDataListToAdd.Count; k++) {
				OQCOCDCODC markerToEdit=OQOOQQCDQD[start+nextRoadIndex];
				tmp=markerToEdit.OQCOODCCCQ[mpLoopCounter];
				tmp.y=(float)liftsDataListToAdd[k];
				markerToEdit.OQCOODCCCQ[mpLoopCounter]=tmp;
				if (mpLoopCounter==markerToEdit.OQCOODCCCQ.Count-1) {
					nextRoadIndex=nextRoadIndex+1;
					mpLoopCounter=0;
				} else {
					mpLoopCounter=mpLoopCounter+1;
				}
			}
		    
		}
		
		/// <summary>
		/// Mirrors the method above for the other side. Control points are the last OQCCODCCOC
		/// point lifted by lt and extended past the matching OQCOODCCCQ point, fractions come from
		/// OQOOCQOCQQ, OCODCOODCQ is reset, and the results replace the y of OQCCODCCOC points.
		/// </summary>
		private void SmoothLeftEdgeHeights(int start, int end) {
			ArrayList vectorList=new ArrayList();
		
			OQCOCDCODC prevMarker=OQOOQQCDQD[start>0 ? start-1 : 0];
			OQCOCDCODC markerZero=OQOOQQCDQD[0];
			OQCOCDCODC markerOne=OQOOQQCDQD[1];
		
		
			Vector3 tmp;
			
			// Lead-ins follow the same start and OOQDOOQQ rules as the right-edge method, using
			// lt.
			if (start>2) {
				OQCOCDCODC prePrevMarker=OQOOQQCDQD[start-2];
				tmp=prePrevMarker.OQCCODCCOC[prePrevMarker.OQCCODCCOC.Count-1];
				tmp.y=tmp.y+prePrevMarker.lt;
				tmp=this.ExtendPast(prePrevMarker.OQCOODCCCQ[prePrevMarker.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
				vectorList.Add(tmp);
				
				tmp=prevMarker.OQCCODCCOC[prevMarker.OQCCODCCOC.Count-1];
				tmp.y=tmp.y+(prevMarker.lt);
				tmp=ExtendPast(prevMarker.OQCOODCCCQ[prevMarker.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
				vectorList.Add(tmp);
				
			} else {
				if (OOQDOOQQ) {
					OQCOCDCODC last=OQOOQQCDQD[OQOOQQCDQD.Count-2];
					tmp=last.OQCCODCCOC[last.OQCCODCCOC.Count-1];
					tmp.y=tmp.y+(last.lt);
					tmp=ExtendPast(last.OQCOODCCCQ[last.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				} else {
					tmp=markerOne.OQCCODCCOC[0];
					tmp.y=tmp.y+(markerZero.lt);
					tmp=this.ExtendPast(markerOne.OQCOODCCCQ[0],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				}
				
				if (start<2) {
					tmp=markerOne.OQCCODCCOC[0];
					tmp.y=tmp.y+(markerZero.lt);
					tmp=ExtendPast(markerOne.OQCOODCCCQ[0],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				} else {
					tmp=prevMarker.OQCCODCCOC[prevMarker.OQCOODCCCQ.Count-1];
					tmp.y=tmp.y+prevMarker.lt;
					tmp=this.ExtendPast(prevMarker.OQCOODCCCQ[prevMarker.OQCOODCCCQ.Count-1],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				}
				
			}
		
			ArrayList lengthList=new ArrayList();
			float i=0;
			if (start==0) {
				start=1;
			}
			
			
			int endd;
			// Same clamp as before, keeping marker endd+1 inside the list.
			if (end+1>=OQOOQQCDQD.Count) {
				endd=this.OQOOQQCDQD.Count-2;
			} else  {
				endd=end;
			}
		
			
			OQCOCDCODC itm;
			for (int j=start; j<=endd+1; j++) {
				itm=this.OQOOQQCDQD[j];
				int s=itm.OQOOCQOCQQ.Count-1;
				// OQOOCQOCQQ entries are scaled by their last entry, so the last becomes 1.
				i=itm.OQOOCQOCQQ[s];
				for (int k=0; k<itm.OQOOCQOCQQ.Count; k++) {
					lengthList.Add(itm.OQOOCQOCQQ[k]/i);
				}
				if (j<=endd) {
					tmp=itm.OQCCODCCOC[itm.OQCCODCCOC.Count-1];
					tmp.y=tmp.y+itm.lt;
					tmp=ExtendPast(itm.OQCOODCCCQ[itm.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
					itm.OCODCOODCQ=0;
					vectorList.Add(tmp);
				}
				i=0;
				
				
			} //for loop
			OQCOCDCODC itm2=OQOOQQCDQD[OQOOQQCDQD.Count-1];
			// Trailing points are chosen as in the right-edge method: end+1, end+2, or their
			// fallbacks.
			if (OQOOQQCDQD.Count>end+1) {
				itm=OQOOQQCDQD[end+1];
				tmp=itm.OQCCODCCOC[itm.OQCCODCCOC.Count-1];
				tmp.y=tmp.y+itm.lt;
				tmp=ExtendPast(itm.OQCOODCCCQ[itm.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);	
				itm.OCODCOODCQ=0;
				vectorList.Add(tmp);
			} else if (OQOOQQCDQD.Count>end) {
				tmp=itm2.OQCCODCCOC[itm2.OQCCODCCOC.Count-1];
				tmp.y=tmp.y+itm2.lt;
				tmp=ExtendPast(itm2.OQCOODCCCQ[itm2.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);	
				itm2.OCODCOODCQ=0;
				vectorList.Add(tmp);
			} else {
				tmp=itm2.OQCCODCCOC[itm2.OQCCODCCOC.Count-1];
				tmp.y=tmp.y+itm2.lt;
				tmp=ExtendPast(itm2.OQCOODCCCQ[itm2.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
				itm2.OCODCOODCQ=0;
				vectorList.Add(tmp);
			}
			
			if (OQOOQQCDQD.Count>end+2) {
				itm=OQOOQQCDQD[end+2];
				tmp=itm.OQCCODCCOC[itm.OQCCODCCOC.Count-1];
				tmp.y=tmp.y+(itm.lt);
				tmp=ExtendPast(itm.OQCOODCCCQ[itm.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
				vectorList.Add(tmp);
			} else if (OQOOQQCDQD.Count>end+1) {
				OQCOCDCODC last=OQOOQQCDQD[end+1];
				tmp=last.OQCCODCCOC[last.OQCCODCCOC.Count-1];
				tmp.y=tmp.y+last.lt;
				tmp=ExtendPast(last.OQCOODCCCQ[last.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);	
				last.OCODCOODCQ=0;
				vectorList.Add(tmp);
			} else if (OQOOQQCDQD.Count>end) {
				if (this.OOQDOOQQ) {
					tmp=markerOne.OQCCODCCOC[markerOne.OQCCODCCOC.Count-1];
					tmp.y=tmp.y+markerOne.lt;
					tmp=ExtendPast(markerOne.OQCOODCCCQ[markerOne.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				} else {
					tmp=itm2.OQCCODCCOC[itm2.OQCCODCCOC.Count-1];
					tmp.y=tmp.y+itm2.lt;
					tmp=ExtendPast(itm2.OQCOODCCCQ[itm2.OQCCODCCOC.Count-1],tmp,this.OQQDQQDOCQ);
					vectorList.Add(tmp);
				}
			}
			OCDQDCQDQQ n=new OCDQDCQDQQ();
			ArrayList liftsDataListToAdd=n.i(vectorList,lengthList,0,this);
			
			
			
			int mpLoopCounter=0;
			int nextRoadIndex=0;
			// Results overwrite the y of OQCCODCCOC points, from marker start (at least 1) onward,
			// in the same order the fractions were collected.
			for (int k=0; k<liftsDataListToAdd.Count; k++) {
				OQCOCDCODC markerToEdit=OQOOQQCDQD[start+nextRoadIndex];
				tmp=markerToEdit.OQCCODCCOC[mpLoopCounter];
				tmp.y=(float)liftsDataListToAdd[k];
				markerToEdit.OQCCODCCOC[mpLoopCounter]=tmp;
				if (mpLoopCounter==markerToEdit.OQCCODCCOC.Count-1) {
					nextRoadIndex=nextRoadIndex+1;
					mpLoopCounter=0;
				} else {
					mpLoopCounter=mpLoopCounter+1;
				}
			}
		    
		}
		
		/// <summary>
		/// Control points are ptsArray entries at index OQCCODCCOC.Count-1, with y replaced by li
		/// rather than added to it. Each result becomes an ODDOQDCQDD value, an offset OQCOQQOCCO
		/// point and an entry in roadObjectScript.liArray.
		/// </summary>
		public void OCCQCODCOD(int start,int end) {
		  
			// When disableMarkerIndents is set, liArray gets ODODDQQODO once per entry of
			// roadObjectScript.OOOQOOOODO, and no marker is changed.
			if (this.disableMarkerIndents) {
				roadObjectScript.liArray.Clear();
				for (int obj=0; obj<roadObjectScript.OOOQOOOODO.Count; obj++) {
					roadObjectScript.liArray.Add(ODODDQQODO);
				}
				return;
			}
			ArrayList vectorList=new ArrayList();
			
			OQCOCDCODC prevMarker=OQOOQQCDQD[start>0 ? start-1 : 0];
			OQCOCDCODC markerZero=OQOOQQCDQD[0];
			OQCOCDCODC markerOne=OQOOQQCDQD[1];
		
		
			Vector3 test;
			Vector3 vec;
			// Lead-ins follow the edge-height rules. For start 0 to 2 without OOQDOOQQ, and for
			// start 0 or 1, the y uses marker 0's li.
			if (start>2) {
				OQCOCDCODC prePrevMarker=OQOOQQCDQD[start-2];
				vec=LastAcrossDirection(prePrevMarker);
				test=prePrevMarker.ptsArray[prePrevMarker.OQCCODCCOC.Count-1];
				test.y=prePrevMarker.li;
				vectorList.Add(test);
				
				vec=LastAcrossDirection(prevMarker);
				test=prevMarker.ptsArray[prevMarker.OQCCODCCOC.Count-1];
				test.y=prevMarker.li;
				vectorList.Add(test);
				
			} else {
				if (OOQDOOQQ) {
					OQCOCDCODC last=OQOOQQCDQD[OQOOQQCDQD.Count-2];
					vec=LastAcrossDirection(last);
					test=last.ptsArray[last.OQCCODCCOC.Count-1];
					test.y=last.li;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCCODCCOC.Count-1];
					test.y=markerZero.li;
					vectorList.Add(test);
				}
				
				if (start<2) {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCCODCCOC.Count-1];
					test.y=markerZero.li;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(prevMarker);
					test=prevMarker.ptsArray[prevMarker.OQCCODCCOC.Count-1];
					test.y=prevMarker.li;
					vectorList.Add(test);
				}
				
			}
			
			ArrayList lengthList=new ArrayList();
			float i=0;
			if (start==0) {
				start=1;
			}
			
			
			int endd;
			// Same clamp, so the fraction loop can read marker endd+1.
			if (end+1>=OQOOQQCDQD.Count) {
				endd=this.OQOOQQCDQD.Count-2;
			} else  {
				endd=end;
			}
		
			
			OQCOCDCODC itm;
			for (int j=start; j<=endd+1; j++) {
				itm=this.OQOOQQCDQD[j];
				int s=itm.OQOOCQOCQQ.Count-1;
				// Fractions come from OQOOCQOCQQ, the same lengths the left-edge method uses.
				i=itm.OQOOCQOCQQ[s];
				for (int k=0; k<itm.OQOOCQOCQQ.Count; k++) {
					lengthList.Add(itm.OQOOCQOCQQ[k]/i);
				}
				
				if (j<=endd) {
					vec=LastAcrossDirection(itm);
					test=itm.ptsArray[itm.OQCCODCCOC.Count-1];
					test.y=itm.li;
					vectorList.Add(test);
				}
				i=0;
				
				
			} //for loop
			
			
			// Trailing points follow the end+1 and end+2 fallbacks shown earlier, with y set to
			// li.
			OQCOCDCODC itm2=OQOOQQCDQD[OQOOQQCDQD.Count-1];
			if (OQOOQQCDQD.Count>end+1) {
				itm=OQOOQQCDQD[end+1];
				vec=LastAcrossDirection(itm);
				test=itm.ptsArray[itm.OQCCODCCOC.Count-1];
				test.y=itm.li;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end) {
				vec=LastAcrossDirection(itm2);
				test=itm2.ptsArray[itm2.OQCCODCCOC.Count-1];
				test.y=itm2.li;
				vectorList.Add(test);
			} else {
				vec=LastAcrossDirection(itm2);
			
				test=itm2.ptsArray[itm2.OQCCODCCOC.Count-1];
				test.y=itm2.li;
				vectorList.Add(test);
			}
			
			if (OQOOQQCDQD.Count>end+2) {
				itm=OQOOQQCDQD[end+2];
				test=itm.ptsArray[itm.OQCCODCCOC.Count-1];
				test.y=itm.li;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end+1) {
				OQCOCDCODC last=OQOOQQCDQD[end+1];
				test=last.ptsArray[last.OQCCODCCOC.Count-1];
				test.y=last.li;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end) {
				if (OOQDOOQQ) {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCCODCCOC.Count-1];
					test.y=markerOne.li;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(itm2);
				
					test=itm2.ptsArray[itm2.OQCCODCCOC.Count-1];
					test.y=itm2.li;
					vectorList.Add(test);
				}
			}
			OCDQDCQDQQ n=new OCDQDCQDQQ();
			ArrayList liftsDataListToAdd=n.i(vectorList,lengthList,0,this);
			
			// liArray is cleared only after the smoothing call. It then gets one entry per result,
			// covering every marker from start onward.
			roadObjectScript.liArray.Clear();
		    
			int mpLoopCounter=0;
			int nextRoadIndex=0;
			
			for (int k=0; k<liftsDataListToAdd.Count; k++) {
				OQCOCDCODC markerToEdit=OQOOQQCDQD[start+nextRoadIndex];
				// The value is stored first because the offset computed below reads it back from
				// ODDOQDCQDD.
				markerToEdit.ODDOQDCQDD[mpLoopCounter]=(float)liftsDataListToAdd[k];
				// The direction runs from the OQCCODCCOC point toward the OQCOODCCCQ point, and
				// the new point moves the opposite way by the value. Example: points (0,0,0) and
				// (4,0,0) with value 1.5 give (-1.5,0,0).
				vec=(markerToEdit.OQCOODCCCQ[mpLoopCounter]-markerToEdit.OQCCODCCOC[mpLoopCounter]).normalized;
				test=markerToEdit.OQCCODCCOC[mpLoopCounter]+(-vec*(float)markerToEdit.ODDOQDCQDD[mpLoopCounter]);
				
				markerToEdit.OQCOQQOCCO[mpLoopCounter]=test;
				roadObjectScript.liArray.Add((float)markerToEdit.ODDOQDCQDD[mpLoopCounter]);
				// OCDOCQCQOC is called for each point after that point's OQCOQQOCCO entry is set.
				OCDOCQCQOC(markerToEdit,mpLoopCounter);
				
				
				// The next marker begins once OQCOQQOCCO's last index has been written.
				if (markerToEdit.OQCOQQOCCO.Count-1==mpLoopCounter) {
					nextRoadIndex=nextRoadIndex+1;
					mpLoopCounter=0;
				} else {
					mpLoopCounter=mpLoopCounter+1;
				}
			}
		    
		}
		
		/// <summary>
		/// The OQCOODCCCQ-side counterpart of OCCQCODCOD, using ri, ODCDQODOQO fractions,
		/// ODCQOOODOQ values, ODOODOCCOQ points and roadObjectScript.riArray; the disabled path
		/// fills riArray with ODODDQQODO.
		/// </summary>
		public void OQQQDDDDQO(int start, int end) {
			if (this.disableMarkerIndents) {
				roadObjectScript.riArray.Clear();
				for (int obj=0; obj<roadObjectScript.OOOQOOOODO.Count; obj++) {
					roadObjectScript.riArray.Add(ODODDQQODO);
				}
				return;
			}
			ArrayList vectorList=new ArrayList();
			
			OQCOCDCODC prevMarker=OQOOQQCDQD[start>0 ? start-1 : 0];
			OQCOCDCODC markerZero=OQOOQQCDQD[0];
			OQCOCDCODC markerOne=OQOOQQCDQD[1];
		
		
			Vector3 test;
			Vector3 vec;
			if (start>2) {
				OQCOCDCODC prePrevMarker=OQOOQQCDQD[start-2];
				vec=LastAcrossDirection(prePrevMarker);
				// Control points read ptsArray at index OQCOODCCCQ.Count-1, with y set to ri.
				test=prePrevMarker.ptsArray[prePrevMarker.OQCOODCCCQ.Count-1];
				test.y=prePrevMarker.ri;
				vectorList.Add(test);
				
				vec=LastAcrossDirection(prevMarker);
				test=prevMarker.ptsArray[prevMarker.OQCOODCCCQ.Count-1];
				test.y=prevMarker.ri;
				vectorList.Add(test);
				
			} else {
				if (OOQDOOQQ) {
					OQCOCDCODC last=OQOOQQCDQD[OQOOQQCDQD.Count-2];
					vec=LastAcrossDirection(last);
					test=last.ptsArray[last.OQCOODCCCQ.Count-1];
					test.y=last.ri;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCOODCCCQ.Count-1];
					test.y=markerZero.ri;
					vectorList.Add(test);
				}
				
				// Unlike the li version, start 0 or 1 reads marker 1's ptsArray[0] for this second
				// lead-in.
				if (start<2) {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[0];
					test.y=markerZero.ri;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(prevMarker);
					test=prevMarker.ptsArray[prevMarker.OQCOODCCCQ.Count-1];
					test.y=prevMarker.ri;
					vectorList.Add(test);
				}
				
			}
			
			ArrayList lengthList=new ArrayList();
			float i=0;
			if (start==0) {
				start=1;
			}
			
			
			int endd;
			// Same clamp, keeping marker endd+1 inside the list.
			if (end+1>=OQOOQQCDQD.Count) {
				endd=this.OQOOQQCDQD.Count-2;
			} else  {
				endd=end;
			}
		
			
			OQCOCDCODC itm;
			for (int j=start; j<=endd+1; j++) {
				itm=this.OQOOQQCDQD[j];
				int s=itm.ODCDQODOQO.Count-1;
				// ODCDQODOQO entries are scaled by their last entry, as in the right-edge method.
				i=itm.ODCDQODOQO[s];
				for (int k=0; k<itm.ODCDQODOQO.Count; k++) {
					lengthList.Add(itm.ODCDQODOQO[k]/i);
				}
				if (j<=endd) {
					vec=LastAcrossDirection(itm);
					test=itm.ptsArray[itm.OQCOODCCCQ.Count-1];
					test.y=itm.ri;
					vectorList.Add(test);
				}
				i=0;
				
				
			} //for loop
			
			
			// Trailing points follow the same end+1 and end+2 fallbacks, with y set to ri.
			OQCOCDCODC itm2=OQOOQQCDQD[OQOOQQCDQD.Count-1];
			if (OQOOQQCDQD.Count>end+1) {
				itm=OQOOQQCDQD[end+1];
				vec=LastAcrossDirection(itm);
				test=itm.ptsArray[itm.OQCOODCCCQ.Count-1];
				test.y=itm.ri;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end) {
				vec=LastAcrossDirection(itm2);
				test=itm2.ptsArray[itm2.OQCOODCCCQ.Count-1];
				test.y=itm2.ri;
				vectorList.Add(test);
			} else {
				vec=LastAcrossDirection(itm2);
				test=itm2.ptsArray[itm2.OQCOODCCCQ.Count-1];
				test.y=itm2.ri;
				vectorList.Add(test);
			}
			
			if (OQOOQQCDQD.Count>end+2) {
				itm=OQOOQQCDQD[end+2];
				test=itm.ptsArray[itm.OQCOODCCCQ.Count-1];
				test.y=itm.ri;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end+1) {
				OQCOCDCODC last=OQOOQQCDQD[end+1];
				test=last.ptsArray[last.OQCOODCCCQ.Count-1];
				test.y=last.ri;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end) {
				if (OOQDOOQQ) {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCOODCCCQ.Count-1];
					test.y=markerOne.ri;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(itm2);
					test=itm2.ptsArray[itm2.OQCOODCCCQ.Count-1];
					test.y=itm2.ri;
					vectorList.Add(test);
				}
			}
			OCDQDCQDQQ n=new OCDQDCQDQQ();
			ArrayList liftsDataListToAdd=n.i(vectorList,lengthList,0,this);
			
			// riArray is cleared after smoothing and refilled with one entry per result.
			roadObjectScript.riArray.Clear();
			int mpLoopCounter=0;
			int nextRoadIndex=0;
			
			for (int k=0; k<liftsDataListToAdd.Count; k++) {
				OQCOCDCODC markerToEdit=OQOOQQCDQD[start+nextRoadIndex];
				markerToEdit.ODCQOOODOQ[mpLoopCounter]=(float)liftsDataListToAdd[k];
				vec=(markerToEdit.OQCOODCCCQ[mpLoopCounter]-markerToEdit.OQCCODCCOC[mpLoopCounter]).normalized;
				// The offset continues from the OQCOODCCCQ point in the same direction, away from
				// OQCCODCCOC. Example: (0,0,0) to (4,0,0) with value 2 gives (6,0,0).
				test=markerToEdit.OQCOODCCCQ[mpLoopCounter]+ vec* (float)markerToEdit.ODCQOOODOQ[mpLoopCounter];
				markerToEdit.ODOODOCCOQ[mpLoopCounter]=test;
				roadObjectScript.riArray.Add((float)markerToEdit.ODCQOOODOQ[mpLoopCounter]);
				OCDOCQCQOC(markerToEdit,mpLoopCounter);
				
				
				
				
				// The next marker begins once ODOODOCCOQ's last index has been written.
				if (markerToEdit.ODOODOCCOQ.Count-1==mpLoopCounter) {
					nextRoadIndex=nextRoadIndex+1;
					mpLoopCounter=0;
				} else {
					mpLoopCounter=mpLoopCounter+1;
				}
			}
		}
		
		/// <summary>
		/// Control points are ptsArray entries at index OQCCODCCOC.Count-1, with y set to li+ls,
		/// and fractions come from OQOOCQOCQQ. Each result goes to lsFloatArray and
		/// roadObjectScript.lsArray, and then RecalculateRightSurrounding runs for that point.
		/// </summary>
		private void SmoothLeftWidths(int start, int end) {
			ArrayList vectorList=new ArrayList();
			
			OQCOCDCODC prevMarker=OQOOQQCDQD[start>0 ? start-1 : 0];
			OQCOCDCODC markerZero=OQOOQQCDQD[0];
			OQCOCDCODC markerOne=OQOOQQCDQD[1];
		
		
			Vector3 test;
			Vector3 vec;
			// Lead-ins follow the shared rules. Each one's y is the sum li+ls of the marker it
			// comes from, except that marker 0's sum is used with marker 1's point.
			if (start>2) {
				OQCOCDCODC prePrevMarker=OQOOQQCDQD[start-2];
				vec=LastAcrossDirection(prePrevMarker);
				test=prePrevMarker.ptsArray[prePrevMarker.OQCCODCCOC.Count-1];
				test.y=prePrevMarker.li+prePrevMarker.ls;
				vectorList.Add(test);
				
				vec=LastAcrossDirection(prevMarker);
				test=prevMarker.ptsArray[prevMarker.OQCCODCCOC.Count-1];
				test.y=prevMarker.li+prevMarker.ls;
				vectorList.Add(test);
				
			} else {
				if (OOQDOOQQ) {
					OQCOCDCODC last=OQOOQQCDQD[OQOOQQCDQD.Count-2];
					vec=LastAcrossDirection(last);
					test=last.ptsArray[last.OQCCODCCOC.Count-1];
					test.y=last.li+last.ls;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCCODCCOC.Count-1];
					test.y=markerZero.li+markerZero.ls;
					vectorList.Add(test);
				}
				
				if (start<2) {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCCODCCOC.Count-1];
					test.y=markerZero.li+markerZero.ls;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(prevMarker);
					test=prevMarker.ptsArray[prevMarker.OQCCODCCOC.Count-1];
					test.y=prevMarker.li+prevMarker.ls;
					vectorList.Add(test);
				}
				
			}
			
			ArrayList lengthList=new ArrayList();
			float i=0;
			if (start==0) {
				start=1;
			}
			
			
			int endd;
			// Same clamp, keeping marker endd+1 inside the list.
			if (end+1>=OQOOQQCDQD.Count) {
				endd=this.OQOOQQCDQD.Count-2;
			} else  {
				endd=end;
			}
		
			
			OQCOCDCODC itm;
			for (int j=start; j<=endd+1; j++) {
				itm=this.OQOOQQCDQD[j];
				int s=itm.OQOOCQOCQQ.Count-1;
				i=itm.OQOOCQOCQQ[s];
				for (int k=0; k<itm.OQOOCQOCQQ.Count; k++) {
					lengthList.Add(itm.OQOOCQOCQQ[k]/i);
				}
				
				if (j<=endd) {
					vec=LastAcrossDirection(itm);
					test=itm.ptsArray[itm.OQCCODCCOC.Count-1];
					test.y=itm.li+itm.ls;
					vectorList.Add(test);
				}
				i=0;
				
				
			} //for loop
			// The first trailing point is taken from marker end+1, or from the last marker when
			// end+1 is out of range.
			OQCOCDCODC itm2=OQOOQQCDQD[OQOOQQCDQD.Count-1];
			if (OQOOQQCDQD.Count>end+1) {
				itm=OQOOQQCDQD[end+1];
				vec=LastAcrossDirection(itm);
				test=itm.ptsArray[itm.OQCCODCCOC.Count-1];
				test.y=itm.li+itm.ls;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end) {
				vec=LastAcrossDirection(itm2);
				test=itm2.ptsArray[itm2.OQCCODCCOC.Count-1];
				test.y=itm2.li+itm2.ls;
				vectorList.Add(test);
			} else {
				vec=LastAcrossDirection(itm2);
				test=itm2.ptsArray[itm2.OQCCODCCOC.Count-1];
				test.y=itm2.li+itm2.ls;
				vectorList.Add(test);
			}
			
			// The second trailing point uses the end+2, end+1 and OOQDOOQQ fallbacks, with y set
			// to li+ls.
			if (OQOOQQCDQD.Count>end+2) {
				itm=OQOOQQCDQD[end+2];
				test=itm.ptsArray[itm.OQCCODCCOC.Count-1];
				test.y=itm.li+itm.ls;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end+1) {
				OQCOCDCODC last=OQOOQQCDQD[end+1];
				test=last.ptsArray[last.OQCCODCCOC.Count-1];
				test.y=last.li+last.ls;
				vectorList.Add(test);
			} else if (OQOOQQCDQD.Count>end) {
				if (OOQDOOQQ) {
					vec=LastAcrossDirection(markerOne);
					test=markerOne.ptsArray[markerOne.OQCCODCCOC.Count-1];
					test.y=markerOne.li+markerOne.ls;
					vectorList.Add(test);
				} else {
					vec=LastAcrossDirection(itm2);
				
					test=itm2.ptsArray[itm2.OQCCODCCOC.Count-1];
					test.y=itm2.li+itm2.ls;
					vectorList.Add(test);
				}
			}
			OCDQDCQDQQ n=new OCDQDCQDQQ();
			ArrayList liftsDataListToAdd=n.i(vectorList,lengthList,0,this);
			// An empty result leaves lsArray and all markers untouched. The two indent methods
			// have no such check and clear their arrays even when the result is empty.
			if (liftsDataListToAdd.Count==0) {
				return;
			}
			roadObjectScript.lsArray.Clear();
			int mpLoopCounter=0;
			int nextRoadIndex=0;
		
			Vector3 existingPoint = Vector3.zero;
			Vector3 newPoint = Vector3.zero;
			Vector3 prevVector = Vector3.zero;
			for (int k=0; k<liftsDataListToAdd.Count; k++) {
				OQCOCDCODC markerToEdit=OQOOQQCDQD[start+nextRoadIndex];
				markerToEdit.lsFloatArray[mpLoopCounter]=(float)liftsDataListToAdd[k];
				roadObjectScript.lsArray.Add((float)liftsDataListToAdd[k]);
				// RecalculateRightSurrounding runs after lsFloatArray has been updated, and
				// marker.lsArray is read only after that call.
				RecalculateRightSurrounding(markerToEdit, mpLoopCounter);
				newPoint = markerToEdit.lsArray[mpLoopCounter];
				
				Vector3 dir = newPoint - existingPoint;
				
				vec = dir.normalized;
				
				if (k > 0)
				{
					float angle = Vector3.Angle(vec, prevVector);
					
					Vector3 testPoint = existingPoint - newPoint;
					prevVector = testPoint.normalized;
				}
				else
				{
					prevVector = (existingPoint - newPoint).normalized;
				}
				
				existingPoint = markerToEdit.lsArray[mpLoopCounter];
				
				// Stepping uses the marker's lsArray count, so each marker's lsFloatArray must be
				// at least that long.
				if (mpLoopCounter==markerToEdit.lsArray.Count-1) {
					nextRoadIndex=nextRoadIndex+1;
					mpLoopCounter=0;
				} else {
					mpLoopCounter=mpLoopCounter+1;
				}
			}
		}
	}
}
