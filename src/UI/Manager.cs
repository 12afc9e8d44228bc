/*
 * Central UI coordinator for the draw screen, reached through a lazily created shared instance.
 * Init must run first: it builds the GDI controller that ResetCanvas, ResetButton and Draw all
 * call through. ResetCanvas then records the drawing rectangle and target control, and hit tests
 * and Draw read that rectangle afterwards. Mouse positions go through GetActiveDragObject and
 * GetDragType, which check the current schema's layouts in a fixed priority order. Draw renders
 * the schema each frame and, in debug mode, adds a text overlay showing timing, mouse position and
 * queued messages.
 */
using Obremex.CommonLib.App;
using Obremex.LuckyDraw.ResourceCache;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
	public class Manager
	{
		/// <summary>
		/// Creates the instance on first access and returns that same object on every later access.
		/// </summary>
		public static Manager Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Manager._Instance == null)
				{
					Manager._Instance = new Manager();
				}
				return Manager._Instance;
			}
		}

		protected static Manager _Instance = null;

		/// <summary>
		/// Assigned by Init and shared with the rest of the app through Global.UIController.
		/// </summary>
		public BaseController Controller;

		public bool IsDesignMode;

		/// <summary>
		/// Created from the control in ResetCanvas, and disposed and replaced each time it runs.
		/// </summary>
		public Graphics Graphic;

		public Control _control;

		private RectangleF debugRect = new RectangleF(0f, 0f, 0f, 0f);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Manager()
		{
		}

		/// <summary>
		/// Must run before ResetCanvas or ResetButton, because both use Controller. It always
		/// returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Init()
		{
			this.Controller = new GdiController();
			this.Controller.Init();
			Global.UIController = this.Controller;
			return true;
		}

		/// <summary>
		/// ResetButton reads the current schema, so a schema must already be selected when this is
		/// called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PreLoadData()
		{
			this.ResetButton();
		}

		/// <summary>
		/// Assigned only in ResetCanvas; Draw uses its size and every IsIn* test passes it to the
		/// schema.
		/// </summary>
		private Rectangle Canvas
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rectangle GetCanvasCopy()
		{
			return new Rectangle(this.Canvas.Left, this.Canvas.Top, this.Canvas.Width, this.Canvas.Height);
		}

		/// <summary>
		/// A null control logs an error and returns before any state changes. A null Controller
		/// returns only after Canvas, _control and Graphic are already updated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetCanvas(Rectangle canvas, Control control)
		{
			if (control == null)
			{
				Log.OutputError("资源未初始化! #1");
				return;
			}
			this.Canvas = canvas;
			this._control = control;
			// Disposes the previous Graphics before creating a new one, so repeated resets do not
			// pile up open handles.
			if (this.Graphic != null)
			{
				this.Graphic.Dispose();
				this.Graphic = null;
			}
			this.Graphic = control.CreateGraphics();
			if (this.Controller == null)
			{
				Log.OutputError("资源未初始化! #2");
				return;
			}
			// An exception from the controller is logged and not rethrown, so a failed reset does
			// not abort the caller.
			try
			{
				this.Controller.Reset(this._control);
			}
			catch (Exception ex)
			{
				Log.OutputException(ex);
			}
		}

		/// <summary>
		/// Loads up to two images for each state name and stores them in the resource cache. For
		/// example, a folder F and the name "au" give F/au.png under the key btn_au and
		/// F/au_hit.png under the key btn_au_hit. A missing file or a null bitmap leaves that key
		/// untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetButton()
		{
			string[] names = new string[]
			{
				"au",
				"da",
				"de",
				"def",
				"focus"
			};
			string folder = string.Format("{0}/{1}", Global.Instance.RootPath, SchemaManager.Instance.CurrentSchema.Button.FolderName);
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				string file = string.Format("{0}/{1}.png", folder, name);
				if (System.IO.File.Exists(file))
				{
					Bitmap bitmap = Manager.Instance.Controller.LoadImageFromFile(file);
					if (bitmap != null)
					{
						// Each bitmap that loads overwrites the original size, so the size ends up
						// from the last name in the list whose main image loaded.
						SchemaManager.Instance.CurrentSchema.Button.Layout.OrigWidth = bitmap.Width;
						SchemaManager.Instance.CurrentSchema.Button.Layout.OrigHeight = bitmap.Height;
						string key = string.Format("btn_{0}", name);
						ResourceCache.Manager.SetValue(key, bitmap);
					}
				}
				string hitFile = string.Format("{0}/{1}_hit.png", folder, name);
				if (System.IO.File.Exists(hitFile))
				{
					Bitmap hitBitmap = Manager.Instance.Controller.LoadImageFromFile(hitFile);
					if (hitBitmap != null)
					{
						string hitKey = string.Format("btn_{0}_hit", name);
						ResourceCache.Manager.SetValue(hitKey, hitBitmap);
					}
				}
			}
		}

		/// <summary>
		/// Converts a screen point into schema coordinates. For example, a window whose Bounds
		/// start at (100,50) turns a mouse point at (130,80) into (30,30). In full screen, the
		/// bounds of the monitor that contains the point are subtracted instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LuckyLayout GetActiveDragObject(Point pos)
		{
			if (SchemaManager.Instance.IsFullScreen)
			{
				System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromPoint(pos);
				pos.X -= screen.Bounds.X;
				pos.Y -= screen.Bounds.Y;
			}
			else
			{
				pos.X -= (int)SchemaManager.Instance.Bounds.Left;
				pos.Y -= (int)SchemaManager.Instance.Bounds.Top;
			}
			// Clears the active flag on the ten layouts listed below before any search, so none of
			// them is left marked from an earlier call.
			Global.CurSchema.Title.Layout.IsActive = false;
			Global.CurSchema.SubTitle.Layout.IsActive = false;
			Global.CurSchema.TimeArea.Layout.IsActive = false;
			Global.CurSchema.ResultInOverArea.Layout.IsActive = false;
			Global.CurSchema.LuckyItemTitle.Layout.IsActive = false;
			Global.CurSchema.Button.Layout.IsActive = false;
			Global.CurSchema.Description.Image.Layout.IsActive = false;
			Global.CurSchema.Description.Title.Layout.IsActive = false;
			Global.CurSchema.ScrollArea.Layout.IsActive = false;
			Global.CurSchema.CustomImage.Layout.IsActive = false;
			// The first layout that contains the point wins, so overlapping items resolve in the
			// order of these checks.
			if (Global.CurSchema.Title.Layout.IsIn(pos, 1))
			{
				return Global.CurSchema.Title.Layout;
			}
			if (Global.CurSchema.SubTitle.Layout.IsIn(pos, 1))
			{
				return Global.CurSchema.SubTitle.Layout;
			}
			if (Global.CurSchema.TimeArea.Layout.IsIn(pos, 1))
			{
				return Global.CurSchema.TimeArea.Layout;
			}
			if (Global.CurSchema.CustomImage.Layout.IsIn(pos, 1))
			{
				return Global.CurSchema.CustomImage.Layout;
			}
			// In result mode, only the result overlay is checked after the shared items.
			// Otherwise, the draw-screen items are checked and the result overlay is ignored.
			bool isShowResult = SchemaManager.Instance.IsShowResult;
			if (isShowResult)
			{
				if (Global.CurSchema.ResultInOverArea.Layout.IsIn(pos, 1))
				{
					return Global.CurSchema.ResultInOverArea.Layout;
				}
			}
			else
			{
				if (Global.CurSchema.LuckyItemTitle.Layout.IsIn(pos, 1))
				{
					return Global.CurSchema.LuckyItemTitle.Layout;
				}
				if (Global.CurSchema.Logo.Layout.IsIn(pos, 1))
				{
					return Global.CurSchema.Logo.Layout;
				}
				if (Global.CurSchema.Button.Layout.IsIn(pos, 1))
				{
					return Global.CurSchema.Button.Layout;
				}
				if (Global.CurSchema.Description.Image.Layout.IsIn(pos, 1))
				{
					return Global.CurSchema.Description.Image.Layout;
				}
				if (Global.CurSchema.Description.Title.Layout.IsIn(pos, 1))
				{
					return Global.CurSchema.Description.Title.Layout;
				}
				if (Global.CurSchema.ScrollArea.Layout.IsIn(pos, 1))
				{
					return Global.CurSchema.ScrollArea.Layout;
				}
			}
			// Null means no listed layout contains the point.
			return null;
		}

		/// <summary>
		/// Uses the same first-match priority as GetActiveDragObject, but the later items are
		/// checked in a different order, and pos is used exactly as passed with no offset. If no
		/// layout contains the point, the result stays DragType.Out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DragType GetDragType(Point pos)
		{
			DragType dragType = DragType.Out;
			if (Global.CurSchema.Title.Layout.IsIn(pos, 1))
			{
				dragType = Global.CurSchema.Title.Layout.GetDragType(pos, 5);
			}
			else
			{
				if (Global.CurSchema.SubTitle.Layout.IsIn(pos, 1))
				{
					dragType = Global.CurSchema.SubTitle.Layout.GetDragType(pos, 5);
				}
				else
				{
					if (Global.CurSchema.TimeArea.Layout.IsIn(pos, 1))
					{
						dragType = Global.CurSchema.TimeArea.Layout.GetDragType(pos, 5);
					}
					else
					{
						if (Global.CurSchema.CustomImage.Layout.IsIn(pos, 1))
						{
							dragType = Global.CurSchema.CustomImage.Layout.GetDragType(pos, 5);
						}
						else
						{
							if (SchemaManager.Instance.IsShowResult)
							{
								if (Global.CurSchema.ResultInOverArea.Layout.IsIn(pos, 1))
								{
									dragType = Global.CurSchema.ResultInOverArea.Layout.GetDragType(pos, 5);
								}
							}
							else
							{
								if (Global.CurSchema.LuckyItemTitle.Layout.IsIn(pos, 1))
								{
									dragType = Global.CurSchema.LuckyItemTitle.Layout.GetDragType(pos, 5);
								}
								else
								{
									if (Global.CurSchema.Description.Image.Layout.IsIn(pos, 1))
									{
										dragType = Global.CurSchema.Description.Image.Layout.GetDragType(pos, 5);
									}
									else
									{
										if (Global.CurSchema.Description.Title.Layout.IsIn(pos, 1))
										{
											dragType = Global.CurSchema.Description.Title.Layout.GetDragType(pos, 5);
										}
										else
										{
											if (Global.CurSchema.ScrollArea.Layout.IsIn(pos, 1))
											{
												dragType = Global.CurSchema.ScrollArea.Layout.GetDragType(pos, 5);
											}
											else
											{
												if (Global.CurSchema.Button.Layout.IsIn(pos, 1))
												{
													dragType = Global.CurSchema.Button.Layout.GetDragType(pos, 5);
												}
												else
												{
													if (Global.CurSchema.Logo.Layout.IsIn(pos, 1))
													{
														dragType = Global.CurSchema.Logo.Layout.GetDragType(pos, 5);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return dragType;
		}

		/// <summary>
		/// The || stops at the first test that returns true. Each test delegates to the current
		/// schema, using Canvas.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInDragObject(Point pt)
		{
			return this.IsInButton(pt) || this.IsInLucktItemImage(pt) || this.IsInLucktItemTitle(pt) || this.IsInResultArea(pt) || this.IsInScrollArea(pt) || this.IsInSubTitle(pt) || this.IsInTimeArea(pt) || this.IsInTitle(pt) || this.IsInCustomImage(pt);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInButton(Point pt)
		{
			return SchemaManager.Instance.CurrentSchema.IsInButton(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInSubTitle(Point pt)
		{
			return SchemaManager.Instance.CurrentSchema.IsInSubTitle(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInTitle(Point pt)
		{
			return SchemaManager.Instance.CurrentSchema.IsInTitle(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInLucktItemTitle(Point pt)
		{
			return SchemaManager.Instance.CurrentSchema.IsInLuckyItemTitle(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInCustomImage(Point pt)
		{
			return SchemaManager.Instance.CurrentSchema.IsInCustomImage(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInLucktItemDescriptionTitle(Point pt)
		{
			return Global.CurSchema.IsInLuckyItemDescriptionTitle(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInLucktItemImage(Point pt)
		{
			return Global.CurSchema.IsInLuckyItemImage(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInScrollArea(Point pt)
		{
			return Global.CurSchema.IsInScrollArea(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInResultArea(Point pt)
		{
			return Global.CurSchema.IsInResultArea(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInResultInOverArea(Point pt)
		{
			return Global.CurSchema.IsInResultInOverArea(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInTimeArea(Point pt)
		{
			return Global.CurSchema.IsInTimeArea(pt, this.Canvas);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInLogo(Point pt)
		{
			return SchemaManager.Instance.CurrentSchema.IsInLogo(pt, this.Canvas);
		}

		public DateTime debugDateTimeBegin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Returns without drawing when no schema is selected. Otherwise it brackets the schema
		/// draw with BeginDraw/EndDraw and sizes the draw to Canvas.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Draw()
		{
			try
			{
				if (SchemaManager.Instance.CurrentSchema == null)
				{
					return;
				}
				this.debugDateTimeBegin = DateTime.Now;
				this.Controller.BeginDraw();
				SchemaManager.Instance.CurrentSchema.Draw(this.Canvas.Width, this.Canvas.Height);
				this.Controller.EndDraw();
				// The overlay is drawn after EndDraw and sent straight to GdiScence.Screen.
				if (Obremex.CommonLib.App.Global.IsDebugMode)
				{
					LuckyFont luckyFont = new LuckyFont();
					PointF point = default(PointF);
					// Measures only the time since debugDateTimeBegin, which covers the schema
					// draw. For example, 25 ms shows "FPS: 40,25ms", because 1000/25 is integer
					// division.
					long elapsedMs = (long)(DateTime.Now - this.debugDateTimeBegin).TotalMilliseconds;
					// A frame under one millisecond measures 0, so it is raised to 1 to avoid
					// dividing by zero; it then shows FPS 1000.
					if (elapsedMs == 0L)
					{
						elapsedMs = 1L;
					}
					string fpsText = string.Format("FPS: {0},{1}ms", 1000L / elapsedMs, elapsedMs);
					// Lines are stacked 20 units apart: the timing text at Y 0, the mouse position
					// at 20, and the queued messages from 40 onward.
					PointF fpsPoint = GdiTools.AddY(point, 0f);
					Instance.Controller.DrawText(fpsText, luckyFont, fpsPoint.X, fpsPoint.Y, GdiScence.Screen);
					string mouseText = string.Format("X:{0} Y:{1}", this.MousePoint.X, this.MousePoint.Y);
					PointF mouseTextPoint = GdiTools.AddY(point, 20f);
					Instance.Controller.DrawText(mouseText, luckyFont, mouseTextPoint.X, mouseTextPoint.Y, GdiScence.Screen);
					point = GdiTools.AddY(mouseTextPoint, 20f);
					// Only messages in group 99 are shown, one line each, in the order returned.
					List<string> debugMessages = Global.Instance.mqDebug.GetValueByGroup(99);
					foreach (string message in debugMessages)
					{
						Instance.Controller.DrawText(message, luckyFont, point.X, point.Y, GdiScence.Screen);
						point = GdiTools.AddY(point, 20f);
					}
					// The flag is cleared after a single debug frame, so it acts as a one-shot
					// signal.
					if (Global.Instance.gTestFlag)
					{
						Global.Instance.gTestFlag = false;
					}
				}
			}
			catch (Exception ex)
			{
				Log.OutputException(ex);
			}
		}

		/// <summary>
		/// No code in this class assigns it; Draw only reads it for the debug overlay.
		/// </summary>
		public Point MousePoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
	}
}
