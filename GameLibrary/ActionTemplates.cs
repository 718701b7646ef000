/*
 * Turns text commands such as "SetVar(hp,5)" into ActionData objects. The first time the class is
 * touched, it fills a static table of templates, each pairing a signature string with a builder
 * delegate. A query is split on '(', ',' and ')', and its first piece picks the template by name.
 * The remaining pieces are bound by position to the signature's parameter names, and the builder
 * converts that name-to-string dictionary into typed action data. Templates also exposes every
 * signature string in registration order.
 */
namespace GameLibrary
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Xna.Framework;
	using System.Globalization;

	public class ActionTemplates
	{
		/// <summary>
		/// Holds one signature and its builder; the signature is split with the same rules as
		/// queries, so parameter names line up index for index with the query's pieces.
		/// </summary>
		private class ActionTemplate
		{
			/// <summary>
			/// Text before the first '(' of the signature, used as the lookup key in
			/// _templatesBuilders.
			/// </summary>
			public readonly string FuncName;
			public readonly string Template;
			public readonly Func<Dictionary<string, string>, ActionData> Builder;

			public ActionTemplate(string template, Func<Dictionary<string, string>, ActionData> builder)
			{
				var split = SplitQuery(template);
				FuncName = split[0];
				Template = template;
				Builder = builder;
			}

			/// <summary>
			/// Binds query pieces to parameter names by position, skipping index 0, which holds the
			/// function name. Both arrays keep a trailing empty piece after ')', so
			/// "SetVar(Var,Value)" and "SetVar(hp,5)" each split into four pieces and give {Var:
			/// "hp", Value: "5", "": ""}. Pieces are not trimmed, so "SetVar(hp, 5)" binds " 5".
			/// With one piece or fewer the dictionary stays empty.
			/// </summary>
			public Dictionary<string, string> ParseArgs(string[] argsValues)
			{
				var result = new Dictionary<string, string>();
				var split = SplitQuery(Template);
				if (argsValues.Length > 1)
				{
					// A different number of pieces means a different argument count: for example,
					// "SetVar(hp)" splits into three pieces against the signature's four.
					if (split.Length != argsValues.Length)
					{
						throw new InvalidOperationException("Template " + Template + " does no correspond to args" + string.Concat(argsValues));
					}

					for (int i = 1; i < split.Length; i++)
					{
						result[split[i]] = argsValues[i];
					}
				}

				return result;
			}

			public ActionData Build(string[] args)
			{
				var argsDict = ParseArgs(args);
				return Builder(argsDict);
			}
		}

		/// <summary>
		/// Signature strings in registration order; a name registered twice appears here twice,
		/// although the lookup keeps only the later one.
		/// </summary>
		public static List<string> Templates = new List<string>();
		/// <summary>
		/// Maps a function name to its template; filled by the static constructor, where a later
		/// registration with the same name overwrites an earlier one.
		/// </summary>
		private static Dictionary<string, ActionTemplate> _templatesBuilders = new Dictionary<string, ActionTemplate>();

		/// <summary>
		/// Staging list that RegisterTemplates appends to before the static constructor indexes it.
		/// </summary>
		private static List<ActionTemplate> _allTemplates = new List<ActionTemplate>();

		/// <summary>
		/// Static field initializers run before this body, so the lists and the dictionary already
		/// exist when RegisterTemplates appends to them.
		/// </summary>
		static ActionTemplates()
		{
			RegisterTemplates();

			foreach (var x in _allTemplates)
			{
				_templatesBuilders[x.FuncName] = x;
				Templates.Add(x.Template);
			}
		}

		/// <summary>
		/// Returns null for a query without '(', and throws for a query with '(' whose name has no
		/// template. Example: "DestroyEntity(12)" splits to [DestroyEntity, 12, ""], finds the
		/// DestroyEntity template and builds data with ItemId 12.
		/// </summary>
		public static ActionData TryToCreateActionData(string query)
		{
			ActionData actionData = null;

			var split = SplitQuery(query);
			if (query.Contains("("))
			{
				var funcName = split[0];
				ActionTemplate template;
				if (!_templatesBuilders.TryGetValue(funcName, out template))
				{
					throw new InvalidOperationException("Function tempalte for " + query + " doesnot exsist");
				}

				actionData = template.Build(split);
			}

			return actionData;
		}

		/// <summary>
		/// Because all three delimiters split the text, an argument can never contain '(', ',' or
		/// ')'; lists are therefore passed space-separated inside one argument, as in Seq and
		/// TriggerActionBy. Empty entries are kept.
		/// </summary>
		private static string[] SplitQuery(string query)
		{
			return query.Split(new[] { '(', ',', ')' });
		}

		/// <summary>
		/// The parameter names in each signature must match the keys its builder reads, because
		/// ParseArgs uses those names as dictionary keys; a mismatch surfaces as
		/// KeyNotFoundException when a query is built, not during registration.
		/// </summary>
		private static void RegisterTemplates()
		{
			_allTemplates.Add(
				new ActionTemplate("SetGlobalVar(Var,Value)", (args) =>
				{
					var varName = args["Var"];
					var value = int.Parse(args["Value"]);
					return new ChangeIntVariable
					{
						VariableName = varName,
						Global = true,
						Operation = ChangeIntVariableInternal.OperationType.Set,
						Value = value
					};
				}));
			
			_allTemplates.Add(
				new ActionTemplate("SetVar(Var,Value)", (args) =>
				{
					// Unlike SetGlobalVar, this targets item 0 with Global false.
					var varName = args["Var"];
					var value = int.Parse(args["Value"]);
					return new ChangeIntVariable
					{
						VariableName = varName,
						Global = false,
						ItemId = 0,
						Operation = ChangeIntVariableInternal.OperationType.Set,
						Value = value
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("FocusOnEntity(itemId)", (args) =>
				{
					var itemId = int.Parse(args["itemId"]);
					return new AddEntitiesToFocus
					{
						ItemIds = new[] { itemId },
						RemoveAllOthers = true
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("AddFocusOnEntity(itemId)", (args) =>
				{
					var itemId = int.Parse(args["itemId"]);
					return new AddEntitiesToFocus
					{
						ItemIds = new[] { itemId },
						RemoveAllOthers = false
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("ActivateTrigger(triggerId)", (args) =>
				{
					var triggerId = int.Parse(args["triggerId"]);
					return new ActivateTriggerActionData
					{
						TriggerIds = new[] { triggerId },
						Deactivate = false
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("DeactivateTrigger(triggerId)", (args) =>
				{
					var triggerId = int.Parse(args["triggerId"]);
					return new ActivateTriggerActionData
					{
						TriggerIds = new[] { triggerId },
						Deactivate = true
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("Impulse(itemId,impulseX,impulseY)", (args) =>
				{
					var toAffectId = int.Parse(args["itemId"]);

					// Invariant culture keeps '.' as the decimal separator whatever the machine's
					// locale; a ',' separator could never arrive here anyway, since SplitQuery
					// cuts on commas.
					var impulse = new Vector2(float.Parse(args["impulseX"], CultureInfo.InvariantCulture),
						float.Parse(args["impulseY"], CultureInfo.InvariantCulture));

					return new ApplyImpulseActionData
					{
						ItemId = toAffectId,
						Impulse = impulse
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("ActivateEntity(itemId)", (args) =>
				{
					var toAffectId = int.Parse(args["itemId"]);
					return new ActivateEntityActionData
					{
						ItemId = toAffectId,
						Deactivate = false
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("DeactivateEntity(itemId)", (args) =>
				{
					var toAffectId = int.Parse(args["itemId"]);
					return new ActivateEntityActionData
					{
						ItemId = toAffectId,
						Deactivate = true
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("DestroyEntity(itemId)", (args) =>
				{
					var toAffectId = int.Parse(args["itemId"]);
					return new DestroyEntityActionData
					{
						ItemId = toAffectId
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("SetRespawnPoint(posX,posY,dir)", (args) =>
				{
					var posX = float.Parse(args["posX"], CultureInfo.InvariantCulture);
					var posY = float.Parse(args["posY"], CultureInfo.InvariantCulture);
					var dir = float.Parse(args["dir"], CultureInfo.InvariantCulture);
					return new SetRespawnPoint
					{
						Position = new Vector2(posX, posY),
						DirectionDeg = dir
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("NextMap()", (args) =>
				{
					return new MoveToNextMap();
				}));

			// Shares the name "NextMap" with the template above and replaces it in the lookup.
			// "NextMap()" splits into three pieces like this template, so it passes the
			// argument-count check and gives Stars "".
			_allTemplates.Add(
				new ActionTemplate("NextMap(stars)", (args) =>
				{
					var starsString = args["stars"];
					return new MoveToNextMap
					{
						Stars = starsString
					};
				}));

			_allTemplates.Add(
				new ActionTemplate("SetControl(itemId,control)", (args) =>
				{
					var toAffectId = int.Parse(args["itemId"]);
					// The true argument makes the enum name match case-insensitively; an unknown
					// name makes Enum.Parse throw ArgumentException.
					var value = (MapDataInternal.ControlType)Enum.Parse(typeof(MapDataInternal.ControlType), args["control"], true);
					return new SetControl
					{
						ItemId = toAffectId,
						Control = value
					};

				}));

			_allTemplates.Add(
				new ActionTemplate("Seq(actionsSplitBySpace,timeBetween)", (args) =>
				{
					// A single space separates entries; two spaces in a row produce an empty
					// entry.
					var actions = args["actionsSplitBySpace"].Split(' ');
					var time = float.Parse(args["timeBetween"], CultureInfo.InvariantCulture);
					return new ActionSequence()
					{
						Actions = actions,
						TimeBetweenInSec = time
					};

				}));

			_allTemplates.Add(
				new ActionTemplate("TriggerActionBy(itemIdsSplitBySpace,actionsSplitBySpace)", (args) =>
				{
					// The ids stay strings; no numeric parsing happens here.
					var triggerIds = args["itemIdsSplitBySpace"].Split(' ');
					var actions = args["actionsSplitBySpace"].Split(' ');
					return new TriggerActionBy()
					{
						Actions = actions,
						ItemIds = triggerIds
					};

				}));

			_allTemplates.Add(
				new ActionTemplate("ShowSuccess()", (args) =>
				{
					return new ShowSuccess();
				}));

			_allTemplates.Add(
				new ActionTemplate("ShowText(text,time,isPause)", (args) =>
				{
					var text = args["text"];
					string timeString;
					// -1 and false are used when the matching key is absent from the parsed
					// arguments.
					var time = -1f;
					if (args.TryGetValue("time", out timeString))
					{
						time = float.Parse(timeString, CultureInfo.InvariantCulture);
					}

					string pauseString;
					var pause = false;
					if (args.TryGetValue("isPause", out pauseString))
					{
						pause = bool.Parse(pauseString);
					}

					return new ShowText()
					{
						Text = new []{ text },
						ShowTimeSec = time,
						PauseGame = pause
					};

				}));

			_allTemplates.Add(
				new ActionTemplate("if(variable,check,value)", (args) =>
				{
					var variable = args["variable"];
					var check = args["check"];
					var value = args["value"];

					// Value stays a string here, unlike SetVar, which parses it to int.
					var result = new CheckIntVariable()
					{
						VariableName = variable,
						Global = false,
						ItemId = 0,
						Value = value
					};

					// The comparison text is read by its first and last characters: ">=" fills
					// both the greater and the equal slots, "<" only the less slot, and "=" only
					// the equal slot. Slots that are not set keep whatever values CheckIntVariable
					// starts with.
					if (check[0] == '>')
					{
						result.ActionOnGreater = "NA";
					}
					else if (check[0] == '<')
					{
						result.ActionOnLess = "NA";
					}

					if (check[check.Length - 1] == '=')
					{
						result.ActionOnEqual = "NA";
					}

					return result;
				}));

			_allTemplates.Add(
				new ActionTemplate("IfEx(itemId,variable,check,value,action)", (args) =>
				{
					var itemId = int.Parse(args["itemId"]);
					var variable = args["variable"];
					var check = args["check"];
					var value = args["value"];
					var action = args["action"];

					// A negative itemId marks the check as global: IfEx(-1,score,>=,10,win) gives
					// Global true and puts "win" into both ActionOnGreater and ActionOnEqual.
					var result = new CheckIntVariable()
					{
						VariableName = variable,
						Global = itemId < 0,
						ItemId = itemId,
						Value = value
					};

					if (check[0] == '>')
					{
						result.ActionOnGreater = action;
					}
					else if (check[0] == '<')
					{
						result.ActionOnLess = action;
					}

					if (check[check.Length - 1] == '=')
					{
						result.ActionOnEqual = action;
					}

					return result;
				}));

			_allTemplates.Add(
				new ActionTemplate("SetVarEx(itemId,variable,operation,value)", (args) =>
				{
					var itemId = int.Parse(args["itemId"]);
					var variable = args["variable"];
					var operation = args["operation"];
					var value = int.Parse(args["value"]);

					var result = new ChangeIntVariable
					{
						VariableName = variable,
						Global = itemId < 0,
						ItemId = itemId,
						Value = value
					};

					if (operation == "=")
					{
						result.Operation = ChangeIntVariableInternal.OperationType.Set;
					}
					else if (operation == "+")
					{
						result.Operation = ChangeIntVariableInternal.OperationType.Increase;
					}
					else if (operation == "-")
					{
						// Subtraction is expressed as an increase by the negated amount:
						// SetVarEx(3,hp,-,5) yields Increase with Value -5.
						result.Operation = ChangeIntVariableInternal.OperationType.Increase;
						result.Value = -value;
					}
					else if (operation == "*")
					{
						result.Operation = ChangeIntVariableInternal.OperationType.Mul;
					}
					else if (operation == "/")
					{
						result.Operation = ChangeIntVariableInternal.OperationType.Div;
					}
					else if (operation == "%")
					{
						result.Operation = ChangeIntVariableInternal.OperationType.Mod;
					}
					else
					{
						// Operators are compared exactly, so any text other than = + - * / %,
						// including one with surrounding spaces, stops the build here.
						throw new InvalidOperationException("Fail generate ChangeIntVariable action. Unknown operation " + operation);
					}

					return result;
				}));

			_allTemplates.Add(new ActionTemplate("RestartMap()", (args) => { return new RestartMap(); }));

			_allTemplates.Add(new ActionTemplate("Save()", (args) => { return new SaveAction(); }));

			_allTemplates.Add(new ActionTemplate("SaveWithActionOnRespawn(actionOnRespawn)", (args) =>
			{
				return new SaveAction()
				{
					ActionOnRespawn = args["actionOnRespawn"]
				};
			}));

			_allTemplates.Add(new ActionTemplate("OpenDoor(itemId)", (args) =>
			{
				var itemId = int.Parse(args["itemId"]);
				return new OpenCloseDoor()
				{
					ItemId = itemId,
					Open = true
				};
			}));

			_allTemplates.Add(new ActionTemplate("CloseDoor(itemId)", (args) =>
			{
				var itemId = int.Parse(args["itemId"]);
				return new OpenCloseDoor()
				{
					ItemId = itemId,
					Open = false
				};
			}));

			_allTemplates.Add(new ActionTemplate("HideSplash()", (args) =>
			{
				return new ShowSplash()
				{
					SplashName = null
				};
			}));

			_allTemplates.Add(new ActionTemplate("HighlightControllerOff()", (args) =>
			{
				return new HighlightController()
				{
					GadgetControl = false,
					WeaponControl = false,
					MovementControl = false
				};
			}));

			_allTemplates.Add(new ActionTemplate("HighlightControllerWeapon()", (args) =>
			{
				return new HighlightController()
				{
					GadgetControl = false,
					WeaponControl = true,
					MovementControl = false
				};
			}));

			_allTemplates.Add(new ActionTemplate("HighlightControllerGadget()", (args) =>
			{
				return new HighlightController()
				{
					GadgetControl = true,
					WeaponControl = false,
					MovementControl = false
				};
			}));

			_allTemplates.Add(new ActionTemplate("HighlightControllerMovement()", (args) =>
			{
				return new HighlightController()
				{
					GadgetControl = false,
					WeaponControl = false,
					MovementControl = true
				};
			}));

			_allTemplates.Add(new ActionTemplate("MapEffect(amount)", (args) =>
			{
				var amount = float.Parse(args["amount"], CultureInfo.InvariantCulture);
				return new ChangeMapEffectAmount() { Amount = amount };
			}));

			_allTemplates.Add(new ActionTemplate("ResetPos(itemId)", (args) =>
			{
				var itemId = int.Parse(args["itemId"]);
				return new ResetEntityPosition()
				{
					ItemId = itemId
				};
			}));

			_allTemplates.Add(new ActionTemplate("Damage(itemId,damage)", (args) =>
			{
				var itemId = int.Parse(args["itemId"]);
				var damage = int.Parse(args["damage"]);
				return new DamageEntity()
				{
					ItemId = itemId,
					Damage = damage,
					Direction = 0,
					Who = -1
				};
			}));

			_allTemplates.Add(new ActionTemplate("AddMarker(itemId,markerId)", (args) =>
			{
				var itemId = int.Parse(args["itemId"]);
				var markerId = int.Parse(args["markerId"]);
				return new AddMarkerActionData()
				{
					ItemId = itemId,
					MarkerId = markerId
				};
			}));

			_allTemplates.Add(new ActionTemplate("RemoveMarker(markerId)", (args) =>
			{
				var markerId = int.Parse(args["markerId"]);
				return new RemoveMarkerActionData()
				{
					MarkerId = markerId
				};
			}));

			_allTemplates.Add(new ActionTemplate("CaptureScreen(itemId,timer)", (args) =>
			{
				var itemId = int.Parse(args["itemId"]);
				var timer = float.Parse(args["timer"], CultureInfo.InvariantCulture);
				return new CaptureScreen()
				{
					ItemId = itemId,
					TimerSec = timer
				};
			}));

			_allTemplates.Add(new ActionTemplate("CaptureScreenForced(itemId,timer)", (args) =>
			{
				var itemId = int.Parse(args["itemId"]);
				var timer = float.Parse(args["timer"], CultureInfo.InvariantCulture);
				return new CaptureScreen()
				{
					ItemId = itemId,
					TimerSec = timer,
					Forced = true
				};
			}));

			_allTemplates.Add(new ActionTemplate("PlaySound(soundName)", (args) =>
			{
				var soundName = args["soundName"];
				return new PlaySound()
				{
					Sound = soundName,
					UseListenerPosition = true
				};
			}));

			_allTemplates.Add(new ActionTemplate("SetWeapon(weapon)", (args) =>
			{
				var weaponType = (CarsDataInternal.WeaponType)Enum.Parse(typeof(CarsDataInternal.WeaponType), args["weapon"], true);
				return new SetWeapon
				{
					ItemId = 0,
					NewWeapon = weaponType
				};

			}));

			_allTemplates.Add(new ActionTemplate("PlayMusic(musicType)", (args) =>
			{
				var levelMusicType = (MapDataInternal.LevelMusicType) Enum.Parse(typeof(MapDataInternal.LevelMusicType), args["musicType"], true);
				return new PlayLevelMusic
				{
					LevelMusicType = levelMusicType,
					Looped = false
				};
			}));

			_allTemplates.Add(new ActionTemplate("PlayMusicLooped(musicType)", (args) =>
			{
				var levelMusicType = (MapDataInternal.LevelMusicType)Enum.Parse(typeof(MapDataInternal.LevelMusicType), args["musicType"], true);
				return new PlayLevelMusic
				{
					LevelMusicType = levelMusicType,
					Looped = true
				};
			}));


			_allTemplates.Add(new ActionTemplate("DestroyOnContact(sub)", (args) =>
			{
				var subItemId = int.Parse(args["sub"]);
				return new AttachDestroyOnContact()
				{
					ItemId = 0,
					Subscribers = new[] {subItemId}
				};
			}));

			_allTemplates.Add(new ActionTemplate("MarkAsCompleted()", (args) =>
			{
				return new MarkPartAsCompleted();
			}));

			_allTemplates.Add(new ActionTemplate("UnlockAch(name)", (args) =>
			{
				var statName = args["name"];
				return new UnlockAchievement()
				{
					AchievementName = statName
				};
			}));

			_allTemplates.Add(new ActionTemplate("SetStat(name,value)", (args) =>
			{
				var statName = args["name"];
				var value = int.Parse(args["value"]);
				return new SetAchievementStat()
				{
					StatName = statName,
					Value = value
				};
			}));

			// This counter is captured by the Clone builder below and lives as long as the
			// registered template. Every Clone query built for the rest of the run therefore
			// shares it, and it is never reset.
			var index = 0;
			_allTemplates.Add(new ActionTemplate("Clone(id)", (args) =>
			{
				var toClone = int.Parse(args["id"]);
				int target;
				// While the source id is positive and fewer than ten clones have been built,
				// target = id*10 + index: the first Clone(7) gives 70 and the next gives 71.
				// Otherwise the target is TmpCloneDataInitial + index, so the eleventh call gives
				// TmpCloneDataInitial + 10.
				if (toClone > 0 && index < 10)
				{
					target = toClone*10 + index;
				}
				else
				{
					target = EntitiesIdConst.TmpCloneDataInitial + index;
				}
				// The counter is incremented after the target is chosen, on every call, so both
				// branches use up a counter value.
				index++;
				return new CloneObject
				{
					ItemId = toClone,
					Count = 1,
					TargetIds = new[] { target },
					Area = new Rectangle(-1, -1, 2, 2),
					IsUseRelativePosition = true
				};
			}));

			_allTemplates.Add(new ActionTemplate("SetImmortal(id,value)", (args) =>
			{
				var id = int.Parse(args["id"]);
				var value = bool.Parse(args["value"]);
				return new SetImmortal()
				{
					ItemId = id,
					IsImmortal = value
				};
			}));
		}
	}
}
