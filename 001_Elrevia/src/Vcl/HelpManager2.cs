/*
 * Routes help requests from the application to registered help viewers. RegisterViewer wraps each
 * viewer in a HelpViewerEntry carrying an ID and adds it to FViewerList. It also adds entries to
 * FExtendedViewerList and FSpecialWinHelpViewerList when the viewer supports the extended or
 * special WinHelp interface. Keyword and table-of-contents requests use the first list, context
 * and topic requests the second, and unhandled Hook commands the third. When several viewers can
 * answer, an optional IHelpSelector chooses; otherwise a fixed default is taken. Release removes a
 * viewer's entries from all lists by ID, and Dispose shuts viewers down before freeing the lists.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	using DelphiSystem = Elrevia.Delphi.Units.System;
	using HelpIntfs = Elrevia.Vcl.Units.HelpIntfs;
	using SysUtils = Elrevia.Vcl.Units.SysUtils;
	
	class HelpManager2 : IHelpSystem, IHelpSystem2, IHelpManager, IDisposable
	{
		/// <summary>
		/// Class-reference object for HelpManager2. Its static constructor creates the shared
		/// Instance and then forces HelpManager2's class constructor, which in turn runs
		/// HelpIntfs's.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class HelpManagerClass : ClassReference
		{
			public static HelpManager2.HelpManagerClass Instance;

			public HelpManagerClass()
			{
				FInstanceTypeHandle = typeof(HelpManager2).TypeHandle;
			}

			static HelpManagerClass()
			{
				Instance = new HelpManager2.HelpManagerClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpManager2).TypeHandle);
			}

			public virtual Object CreateInstance()
			{
				Object result = new HelpManager2();
				return result;
			}
		}
		/// <summary>
		/// Optional chooser consulted when more than one viewer can handle a request. When it is
		/// null, each request falls back to its own default viewer.
		/// </summary>
		internal IHelpSelector FHelpSelector;
		/// <summary>
		/// Every registered viewer, in registration order. The extended and special lists hold
		/// further entries for subsets of these viewers, sharing the same ViewerID.
		/// </summary>
		internal TObjectList FViewerList;
		internal TObjectList FExtendedViewerList;
		internal TObjectList FSpecialWinHelpViewerList;
		/// <summary>
		/// Next viewer ID to hand out. It starts at 1 and grows by one per RegisterViewer call, so
		/// IDs are not reused after Release.
		/// </summary>
		internal Int32 FMinCookie;
		internal Int32 FHandle;
		internal String FHelpFile;
		/// <summary>
		/// The loop deletes nothing itself. It ends only once each ShutDown call has taken the last
		/// entry out of FViewerList, as Release does for that viewer's ID. The Clear calls then
		/// empty the two subset lists.
		/// </summary>
		internal void UnloadAllViewers()
		{
			while (FViewerList.Count > 0)
			{
				(((HelpViewerEntry) (FViewerList[FViewerList.Count - 1])).Viewer).ShutDown();
			}

			FViewerList.Clear();
			FExtendedViewerList.Clear();
			FSpecialWinHelpViewerList.Clear();
		}
		
		/// <summary>
		/// Asks each viewer, in registration order, for a soft shutdown; the entries stay
		/// registered. Reached through Hook command 2.
		/// </summary>
		internal void DoSoftShutDown()
		{
			Int32 last = FViewerList.Count - 1;

			for (Int32 index = 0; index <= last; index++)
			{
				(((HelpViewerEntry) (FViewerList[index])).Viewer).SoftShutDown();
			}
		}
		
		/// <summary>
		/// With exactly one viewer, shows its contents if it can and otherwise does nothing,
		/// without raising. Otherwise, with a selector, the capable viewers' names are collected.
		/// Without a selector, only the first viewer is tried, and hNoTableOfContents is raised
		/// when it cannot show contents or no viewer exists.
		/// </summary>
		internal void DoTableOfContents()
		{
			if (FViewerList.Count == 1)
			{
				if ((((HelpViewerEntry) (FViewerList[0])).Viewer).CanShowTableOfContents())
				{
					(((HelpViewerEntry) (FViewerList[0])).Viewer).ShowTableOfContents();
				}
			}
			else
			{
				if (FHelpSelector != null)
				{
					var viewerNames = new TStringList();
					try
					{
						HelpViewerEntry viewer = null;
						Int32 last = FViewerList.Count - 1;

						for (Int32 index = 0; index <= last; index++)
						{
							viewer = ((HelpViewerEntry) (FViewerList[index]));

							if ((viewer.Viewer).CanShowTableOfContents())
							{
								// Each name keeps its entry as the attached object, so after
								// sorting the selector's returned index still leads to the right
								// viewer.
								viewerNames.AddObject((viewer.Viewer).GetViewerName(), viewer);
							}
						}

						if (viewerNames.Count > 1)
						{
							viewerNames.Sort();
							Int32 i = FHelpSelector.TableOfContents(viewerNames);
							(((HelpViewerEntry) (viewerNames.get_Objects(i))).Viewer).ShowTableOfContents();
						}
						else
						{
							(((HelpViewerEntry) (viewerNames.get_Objects(0))).Viewer).ShowTableOfContents();
						}
					}
					finally
					{
						viewerNames.Free();
					}
				}
				else
				{
					if (FViewerList.Count > 0 && (((HelpViewerEntry) (FViewerList[0])).Viewer).CanShowTableOfContents())
					{
						(((HelpViewerEntry) (FViewerList[0])).Viewer).ShowTableOfContents();
					}
					else
					{
						throw new EHelpSystemException(DelphiSystem.LoadResString(typeof(HelpIntfs), "Elrevia.Vcl.HelpIntfs:hNoTableOfContents"));
					}
				}
			}
		}
		
		/// <summary>
		/// Records HelpFile when non-empty, then passes the raw command to the first special viewer
		/// and returns its answer. With no special viewers it returns false; later special viewers
		/// are never consulted.
		/// </summary>
		internal Boolean CallSpecialWinHelp(Int32 Handle, [In] String HelpFile, /* UInt16 */ ushort Command, Int32 Data)
		{
			Boolean result;
			result = false;

			if (System.String.Compare(HelpFile, "") != 0)
			{
				FHelpFile = HelpFile;
			}

			if (FSpecialWinHelpViewerList.Count > 0)
			{
				ICustomHelpViewer viewer;

				if (FSpecialWinHelpViewerList.Count == 1)
				{
					viewer = ((HelpViewerEntry) (FSpecialWinHelpViewerList[0])).Viewer;
					result = ((ISpecialWinHelpViewer) viewer).CallWinHelp(Handle, HelpFile, Command, Data);
				}
				else
				{
					viewer = ((HelpViewerEntry) (FSpecialWinHelpViewerList[0])).Viewer;
					result = ((ISpecialWinHelpViewer) viewer).CallWinHelp(Handle, HelpFile, Command, Data);
				}
			}

			return result;
		}
		/// <summary>
		/// Starts with empty lists, an empty help file name and the first viewer ID set to 1.
		/// </summary>
		public HelpManager2()
		{
			FViewerList = new TObjectList();
			FExtendedViewerList = new TObjectList();
			FSpecialWinHelpViewerList = new TObjectList();
			FHelpFile = "";
			FMinCookie = 1;
		}
		/// <summary>
		/// The same ID goes on every entry made for this viewer, so Release can remove all of them
		/// at once. For example, a first viewer supporting both extra interfaces gets ID 1 in all
		/// three lists, and the next viewer gets ID 2. NotifyID runs after the viewer is already in
		/// FViewerList.
		/// </summary>
		public IHelpManager RegisterViewer([In] ICustomHelpViewer newViewer)
		{
			IHelpManager result;
			IExtendedHelpViewer ehViewer;
			ISpecialWinHelpViewer wViewer;
			HelpViewerEntry dvr = new HelpViewerEntry(newViewer);
			dvr.ViewerID = FMinCookie;
			FViewerList.Insert(FViewerList.Count, dvr);
			newViewer.NotifyID(dvr.ViewerID);

			Object extendedViewer;
			// Supports yields the viewer cast to the extended interface; only when it succeeds is
			// a second entry made for the extended list.
			Boolean isExtended = SysUtils.Supports(newViewer, typeof(IExtendedHelpViewer).TypeHandle, out extendedViewer);
			ehViewer = extendedViewer as IExtendedHelpViewer;

			if (isExtended)
			{
				dvr = new HelpViewerEntry(ehViewer);
				dvr.ViewerID = FMinCookie;
				FExtendedViewerList.Insert(FExtendedViewerList.Count, dvr);
			}

			Object specialViewer;
			Boolean isSpecial = SysUtils.Supports(newViewer, typeof(ISpecialWinHelpViewer).TypeHandle, out specialViewer);
			wViewer = specialViewer as ISpecialWinHelpViewer;

			if (isSpecial)
			{
				dvr = new HelpViewerEntry(wViewer);
				dvr.ViewerID = FMinCookie;
				FSpecialWinHelpViewerList.Insert(FSpecialWinHelpViewerList.Count, dvr);
			}

			FMinCookie++;
			result = this;
			return result;
		}
		/// <summary>
		/// A non-empty file name replaces HelpFile first. The first pass counts viewers whose
		/// UnderstandsKeyword returns more than zero and keeps the last such index. None raises
		/// hNothingFound with the keyword formatted in; exactly one gets ShowHelp with the original
		/// keyword. With no viewers at all, nothing happens and nothing is raised.
		/// </summary>
		public void ShowHelp([In] String HelpKeyword, [In] String HelpFileName)
		{
			Int32 j2;
			Int32 lastGoodViewer;
			Int32 lgvCount;
			lastGoodViewer = 0;
			lgvCount = 0;

			if (System.String.Compare(HelpFileName, "") != 0)
			{
				HelpFile = HelpFileName;
			}

			if (FViewerList.Count > 0)
			{
				Int32 last = FViewerList.Count - 1;

				for (Int32 index = 0; index <= last; index++)
				{
					j2 = (((HelpViewerEntry) (FViewerList[index])).Viewer).UnderstandsKeyword(HelpKeyword);

					if (j2 > 0)
					{
						lastGoodViewer = index;
						lgvCount = lgvCount + 1;
					}
				}

				if (lgvCount == 0)
				{
					throw EHelpSystemException.CreateFmt(EHelpSystemException.HelpSystemExceptionClass.Instance, DelphiSystem.LoadResString(typeof(HelpIntfs), "Elrevia.Vcl.HelpIntfs:hNothingFound"), HelpKeyword);
				}
				else
				{
					if (lgvCount == 1)
					{
						(((HelpViewerEntry) (FViewerList[lastGoodViewer])).Viewer).ShowHelp(HelpKeyword);
					}
					else
					{
						// For several matches, a second pass gathers every help string from each
						// matching viewer, tagged with its entry. For example, viewer A offering
						// two strings and viewer B one give three items. The chosen string, not
						// the keyword, is then passed to that viewer's ShowHelp.
						TStringList tmpList;
						tmpList = new TStringList();

						try
						{
							HelpViewerEntry dv;
							TStringList sl;
							Int32 choice;
							Object viewer;
							String hs;
							Int32 lastViewer = FViewerList.Count - 1;

							for (Int32 index = 0; index <= lastViewer; index++)
							{
								dv = ((HelpViewerEntry) (FViewerList[index]));
								j2 = (dv.Viewer).UnderstandsKeyword(HelpKeyword);

								if (j2 > 0)
								{
									sl = (dv.Viewer).GetHelpStrings(HelpKeyword);
									Int32 lastString = sl.Count - 1;

									for (Int32 k = 0; k <= lastString; k++)
									{
										tmpList.AddObject(sl.get_Strings(k), dv);
									}

									// The viewer's list is freed once its strings are copied into
									// tmpList.
									sl.Free();
								}
							}

							// The selector picks from the sorted list, and a negative choice shows
							// nothing. Without a selector, the first string gathered is shown,
							// unsorted.
							if (FHelpSelector != null)
							{
								tmpList.Sort();
								choice = FHelpSelector.SelectKeyword(tmpList);

								if (choice >= 0)
								{
									viewer = tmpList.get_Objects(choice);
									hs = tmpList.get_Strings(choice);
									(((HelpViewerEntry) (viewer)).Viewer).ShowHelp(hs);
								}
							}
							else
							{
								viewer = tmpList.get_Objects(0);
								hs = tmpList.get_Strings(0);
								(((HelpViewerEntry) (viewer)).Viewer).ShowHelp(hs);
							}
						}
						finally
						{
							tmpList.Free();
						}
					}
				}
			}
		}
		void IHelpSystem2.ShowHelp([In] String HelpKeyword, [In] String HelpFileName)
		{
			ShowHelp(HelpKeyword, HelpFileName);
		}
		
		void IHelpSystem.ShowHelp([In] String HelpKeyword, [In] String HelpFileName)
		{
			ShowHelp(HelpKeyword, HelpFileName);
		}
		
		/// <summary>
		/// Shows context help through the extended viewer at the index ShowContextHelp's scan left
		/// in cursorState.LastGoodViewer.
		/// </summary>
		private static void DisplayLastGoodViewer([In] ref ViewerCursorState cursorState, [In] HelpManager2 Self, [In] Int32 ContextId, [In] String HelpFileName)
		{
			ICustomHelpViewer viewer = ((HelpViewerEntry) (Self.FExtendedViewerList[cursorState.LastGoodViewer])).Viewer;
			((IExtendedHelpViewer) viewer).DisplayHelpByContext(ContextId, HelpFileName);
		}
		
		/// <summary>
		/// Only extended viewers take part: none registered raises hNoContext, and none
		/// understanding the context raises hNoContextFound. The scan leaves LastGoodViewer at the
		/// highest matching index. That index is the fallback for several matches with no selector,
		/// a selector lacking IHelpSelector2, or a negative choice. For example, matches at indexes
		/// 0 and 2 with no selector show index 2.
		/// </summary>
		public void ShowContextHelp([In] Int32 ContextID, [In] String HelpFileName)
		{
			var cursorState = new ViewerCursorState();
			Int32 lgvCount;
			lgvCount = 0;

			if (System.String.Compare(HelpFileName, "") != 0)
			{
				HelpFile = HelpFileName;
			}

			if (FExtendedViewerList.Count == 0)
			{
				throw new EHelpSystemException(DelphiSystem.LoadResString(typeof(HelpIntfs), "Elrevia.Vcl.HelpIntfs:hNoContext"));
			}
			else
			{
				ICustomHelpViewer viewer;
				Int32 last = FExtendedViewerList.Count - 1;

				for (Int32 index = 0; index <= last; index++)
				{
					viewer = ((HelpViewerEntry) (FExtendedViewerList[index])).Viewer;

					if (((IExtendedHelpViewer) viewer).UnderstandsContext(ContextID, HelpFileName))
					{
						lgvCount = lgvCount + 1;
						cursorState.LastGoodViewer = index;
					}
				}

				if (lgvCount == 0)
				{
					throw new EHelpSystemException(DelphiSystem.LoadResString(typeof(HelpIntfs), "Elrevia.Vcl.HelpIntfs:hNoContextFound"));
				}
				else
				{
					if (lgvCount == 1)
					{
						DisplayLastGoodViewer(ref cursorState, this, ContextID, HelpFileName);
					}
					else
					{
						if (FHelpSelector != null)
						{
							IHelpSelector2 vHS = FHelpSelector as IHelpSelector2;

							if (vHS != null)
							{
								var tmpList = new TStringList();
								try
								{
									HelpViewerEntry dvr;
									Int32 lastViewer = FExtendedViewerList.Count - 1;

									for (Int32 index = 0; index <= lastViewer; index++)
									{
										dvr = ((HelpViewerEntry) (FExtendedViewerList[index]));
										viewer = dvr.Viewer;

										if (((IExtendedHelpViewer) viewer).UnderstandsContext(ContextID, HelpFileName))
										{
											// Unlike the keyword path, this list is not sorted
											// before SelectContext, so the returned index follows
											// collection order.
											tmpList.AddObject(dvr.Viewer.GetViewerName(), dvr);
										}
									}

									{
										var choice = vHS.SelectContext(tmpList);

										if (choice >= 0)
										{
											var viewer2 = tmpList.get_Objects(choice);
											viewer = ((HelpViewerEntry) (viewer2)).Viewer;
											((IExtendedHelpViewer) viewer).DisplayHelpByContext(ContextID, HelpFileName);
										}
										else
										{
											DisplayLastGoodViewer(ref cursorState, this, ContextID, HelpFileName);
										}
									}
								}
								finally
								{
									tmpList.Free();
								}
							}
							else
							{
								DisplayLastGoodViewer(ref cursorState, this, ContextID, HelpFileName);
							}
						}
						else
						{
							DisplayLastGoodViewer(ref cursorState, this, ContextID, HelpFileName);
						}
					}
				}
			}
		}
		
		void IHelpSystem2.ShowContextHelp([In] Int32 ContextID, [In] String HelpFileName)
		{
			ShowContextHelp(ContextID, HelpFileName);
		}
		
		void IHelpSystem.ShowContextHelp([In] Int32 ContextID, [In] String HelpFileName)
		{
			ShowContextHelp(ContextID, HelpFileName);
		}
		public void ShowTableOfContents()
		{
			DoTableOfContents();
		}
		
		void IHelpSystem2.ShowTableOfContents()
		{
			ShowTableOfContents();
		}
		
		void IHelpSystem.ShowTableOfContents()
		{
			ShowTableOfContents();
		}
		/// <summary>
		/// Asks extended viewers in registration order and displays the topic in the first that
		/// understands it. If none does, nothing is shown and nothing is raised; only an empty
		/// extended list raises hNoTopics.
		/// </summary>
		public void ShowTopicHelp([In] String Topic, [In] String HelpFileName)
		{
			if (System.String.Compare(HelpFileName, "") != 0)
			{
				HelpFile = HelpFileName;
			}

			if (FExtendedViewerList.Count == 0)
			{
				throw new EHelpSystemException(DelphiSystem.LoadResString(typeof(HelpIntfs), "Elrevia.Vcl.HelpIntfs:hNoTopics"));
			}
			else
			{
				Int32 last = FExtendedViewerList.Count - 1;

				for (Int32 index = 0; index <= last; index++)
				{
					var dvr = ((HelpViewerEntry) (FExtendedViewerList[index]));
					var viewer = dvr.Viewer;
					var ehViewer = (IExtendedHelpViewer) viewer;

					if (ehViewer.UnderstandsTopic(Topic))
					{
						ehViewer.DisplayTopic(Topic);
						break;
					}
				}
			}
		}
		
		void IHelpSystem2.ShowTopicHelp([In] String Topic, [In] String HelpFileName)
		{
			ShowTopicHelp(Topic, HelpFileName);
		}
		
		void IHelpSystem.ShowTopicHelp([In] String Topic, [In] String HelpFileName)
		{
			ShowTopicHelp(Topic, HelpFileName);
		}
		/// <summary>
		/// Replaces any earlier selector; passing null makes the multi-match paths take their
		/// defaults.
		/// </summary>
		public void AssignHelpSelector(IHelpSelector Selector)
		{
			if (FHelpSelector != null)
			{
				FHelpSelector = null;
			}

			FHelpSelector = Selector;
		}
		
		void IHelpSystem2.AssignHelpSelector(IHelpSelector Selector)
		{
			AssignHelpSelector(Selector);
		}
		
		void IHelpSystem.AssignHelpSelector(IHelpSelector Selector)
		{
			AssignHelpSelector(Selector);
		}
		/// <summary>
		/// Commands 1 and 8 show context help with Data as the context ID, 2 soft-shuts-down
		/// viewers, and 3 shows the table of contents. Any other command goes to
		/// CallSpecialWinHelp, whose result is discarded, so true is returned in every case that
		/// does not raise.
		/// </summary>
		public Boolean Hook(Int32 Handle, [In] String HelpFile, /* UInt16 */ ushort Command, Int32 Data)
		{
			// The parameter hides the property of the same name, hence this.HelpFile on the
			// assignment.
			if (System.String.Compare(HelpFile, "") != 0)
			{
				this.HelpFile = HelpFile;
			}

			switch (Command)
			{
				case 1:
				{
					ShowContextHelp(Data, HelpFile);
					break;
				}

				case 8:
				{
					ShowContextHelp(Data, HelpFile);
					break;
				}

				case 2:
				{
					DoSoftShutDown();
					break;
				}

				case 3:
				{
					DoTableOfContents();
					break;
				}

				default:
				{
					CallSpecialWinHelp(Handle, HelpFile, Command, Data);
					break;
				}
			}

			return true;
		}
		
		Boolean IHelpSystem2.Hook(Int32 Handle, [In] String HelpFile, /* UInt16 */ ushort Command, Int32 Data)
		{
			return Hook(Handle, HelpFile, Command, Data);
		}
		
		Boolean IHelpSystem.Hook(Int32 Handle, [In] String HelpFile, /* UInt16 */ ushort Command, Int32 Data)
		{
			return Hook(Handle, HelpFile, Command, Data);
		}
		/// <summary>
		/// Answers true as soon as one viewer returns more than zero for the keyword, and false for
		/// an empty viewer list. For viewers also supporting IHelpSystemFlags, default-topic use is
		/// switched off just for the query, and the earlier setting is restored afterwards.
		/// </summary>
		public Boolean UnderstandsKeyword([In] String HelpKeyword, [In] String HelpFileName)
		{
			Boolean understands;
			Boolean isHelpSystem;
			Boolean result;
			Boolean save;
			ICustomHelpViewer viewer;
			IHelpSystemFlags VF;
			save = false;
			result = false;

			if (System.String.Compare(HelpFileName, "") != 0)
			{
				HelpFile = HelpFileName;
			}

			Int32 last = FViewerList.Count - 1;

			for (Int32 index = 0; index <= last; index++)
			{
				viewer = ((HelpViewerEntry) (FViewerList[index])).Viewer;

				Object flags;
				isHelpSystem = SysUtils.Supports(viewer, typeof(IHelpSystemFlags).TypeHandle, out flags);
				VF = flags as IHelpSystemFlags;

				if (isHelpSystem)
				{
					save = VF.GetUseDefaultTopic();
					VF.SetUseDefaultTopic(false);
				}

				understands = viewer.UnderstandsKeyword(HelpKeyword) > 0;

				if (isHelpSystem)
				{
					VF.SetUseDefaultTopic(save);
				}

				if (understands)
				{
					result = true;
					break;
				}
			}

			return result;
		}
		public Int32 GetHandle()
		{
			return Handle;
		}
		public String GetHelpFile()
		{
			return HelpFile;
		}
		/// <summary>
		/// Removes every entry carrying ViewerID from all three lists; an unknown ID removes
		/// nothing. Each list is walked from the end so Delete never shifts an entry not yet
		/// checked. The i &gt;= 0 test keeps the do-while from reading index -1 on an empty list.
		/// </summary>
		public void Release([In] Int32 ViewerID)
		{
			Int32 i;
			i = FViewerList.Count - 1;

			if (i >= 0)
			{
				do
				{
					if (((HelpViewerEntry) (FViewerList[i])).ViewerID == ViewerID)
					{
						FViewerList.Delete(i);
					}

					i--;
				} while (i != -1);
			}

			i = FExtendedViewerList.Count - 1;

			if (i >= 0)
			{
				do
				{
					if (((HelpViewerEntry) (FExtendedViewerList[i])).ViewerID == ViewerID)
					{
						FExtendedViewerList.Delete(i);
					}

					i--;
				} while (i != -1);
			}

			i = FSpecialWinHelpViewerList.Count - 1;

			if (i >= 0)
			{
				do
				{
					if (((HelpViewerEntry) (FSpecialWinHelpViewerList[i])).ViewerID == ViewerID)
					{
						FSpecialWinHelpViewerList.Delete(i);
					}

					i--;
				} while (i != -1);
			}
		}
		/// <summary>
		/// Only stored; within this class it is read only by GetHandle.
		/// </summary>
		[BrowsableAttribute(false)]
		public Int32 Handle
		{
			get
			{
				Int32 result;
				result = FHandle;
				return result;
			}

			set
			{
				FHandle = value;
			}
		}
		[BrowsableAttribute(false)]
		public String HelpFile
		{
			get
			{
				String result;
				result = FHelpFile;
				return result;
			}

			set
			{
				FHelpFile = value;
			}
		}
		
		/// <summary>
		/// Set once Dispose has run, making later calls do nothing.
		/// </summary>
		protected internal Boolean Disposed_;
		
		/// <summary>
		/// Order matters here. Viewers are shut down while the lists still exist, and the global
		/// HelpIntfs.HelpManager is cleared only if it still points at this instance. Only then are
		/// the lists freed.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				UnloadAllViewers();

				if (FHelpSelector != null)
				{
					FHelpSelector = null;
				}

				if (Object.Equals(HelpIntfs.HelpManager, this))
				{
					HelpIntfs.HelpManager = null;
				}

				FSpecialWinHelpViewerList.Free();
				FExtendedViewerList.Free();
				FViewerList.Free();
				Disposed_ = true;
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return : TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static String ClassName(HelpManager2.HelpManagerClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static Boolean ClassNameIs(HelpManager2.HelpManagerClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return : TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(HelpManager2.HelpManagerClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(HelpManager2.HelpManagerClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static Boolean InheritsFrom(HelpManager2.HelpManagerClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(HelpManager2.HelpManagerClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static String MethodName(HelpManager2.HelpManagerClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces HelpIntfs's class constructor to run before this type is first used.
		/// </summary>
		static HelpManager2()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpIntfs).TypeHandle);
		}
	}
	
	/// <summary>
	/// Pairs a viewer with the ID RegisterViewer gave it. One viewer may have up to three such
	/// entries, one per list, all with the same ID so Release can find them.
	/// </summary>
	class HelpViewerEntry
	{
		[CLSCompliant(false), ComVisible(false)]
		public class HelpViewerEntryClass : ClassReference
		{
			public static HelpViewerEntry.HelpViewerEntryClass Instance;

			public HelpViewerEntryClass()
			{
				FInstanceTypeHandle = typeof(HelpViewerEntry).TypeHandle;
			}

			static HelpViewerEntryClass()
			{
				Instance = new HelpViewerEntry.HelpViewerEntryClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpViewerEntry).TypeHandle);
			}

			public virtual Object CreateInstance([In] ICustomHelpViewer Viewer)
			{
				Object result = new HelpViewerEntry(Viewer);
				return result;
			}
		}
		internal ICustomHelpViewer FViewer;
		internal Int32 FViewerID;

		public HelpViewerEntry([In] ICustomHelpViewer Viewer)
		{
			FViewer = Viewer;
		}
		[BrowsableAttribute(false)]
		public ICustomHelpViewer Viewer
		{
			get
			{
				ICustomHelpViewer result;
				result = FViewer;
				return result;
			}
		}
		[BrowsableAttribute(false)]
		public Int32 ViewerID
		{
			get
			{
				Int32 result;
				result = FViewerID;
				return result;
			}

			set
			{
				FViewerID = value;
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return : TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static String ClassName(HelpViewerEntry.HelpViewerEntryClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static Boolean ClassNameIs(HelpViewerEntry.HelpViewerEntryClass Self, [In] String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return : TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(HelpViewerEntry.HelpViewerEntryClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(HelpViewerEntry.HelpViewerEntryClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static Boolean InheritsFrom(HelpViewerEntry.HelpViewerEntryClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(HelpViewerEntry.HelpViewerEntryClass Self, [In] String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static String MethodName(HelpViewerEntry.HelpViewerEntryClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static HelpViewerEntry()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HelpIntfs).TypeHandle);
		}
	}
}
