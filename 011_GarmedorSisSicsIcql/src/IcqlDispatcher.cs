/*
 * Routes ICQL XML messages to handler methods registered under a sequence name and an action name.
 * AutoRegister scans an object's methods marked with IcqlHandlerAttribute and builds a delegate
 * chain for each at registration time. From the outside in, the chain is exception logging,
 * conversion of the action's XElement to the method's first parameter type, an answer on
 * authorization failure for methods that return a value, the authorization check, the typed call
 * and result handling. Parse or TryParse then reads a publish message's body, and IterateIcql
 * walks its sequence and action elements, looking each up case-insensitively in
 * registeredHandlers.
 */
namespace Garmedor.Sis.Sics.Icql
{
	using Garmedor.Logging;
	using Garmedor.Sis.Sics.Icql.Messages.UserManagement;
	using Garmedor.Sis.Sics.Icql.ParameterConverters;
	using Garmedor.Sis.Sics.Icql.ResultHandlers;
	using Garmedor.Sis.Sics.Interfaces.Interfaces;
	using Garmedor.Sis.Sics.Interfaces.Messages;
	using Garmedor.Sis.Sics.Interfaces.UserManagement;
	using Garmedor.Utility.Extensions.MethodInfo;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Xml;
	using System.Xml.Linq;

	public sealed class IcqlDispatcher
	{
		/// <summary>
		/// Checks the handler's required rights. It reports through missingRights which rights were
		/// absent, so they can be logged and returned to the sender.
		/// </summary>
		public delegate AuthorizationResult IsAuthorizedCallback(string[] rightPaths, ISicsMessage message, out IEnumerable<string> missingRights);

		public delegate AuthorizationResult IsAuthorizedTargetCallback(ISicsMessage message);

		public delegate void SendAnswerCallback(ISicsMessage message);

		/// <summary>
		/// Invoked with the handler name when a wrapped handler throws anything other than
		/// NotAuthorizedException.
		/// </summary>
		public delegate void ExceptionOccuredCallback(string methodName, Exception exception);
		private static readonly Type VoidType = typeof(void);
		private static readonly Type XElementType = typeof(XElement);
		/// <summary>
		/// Open generic builders, resolved by name in the static constructor and closed with
		/// MakeGenericMethod per registered method, so the handler's parameter and return types are
		/// fixed at registration rather than per message.
		/// </summary>
		private static readonly MethodInfo CreateHandlerGenericMethod;
		private static readonly MethodInfo CreateHandlerWithReturnGenericMethod;
		private static readonly IResultHandler[] ResultHandlers;
		private static readonly IParameterConverter[] ParameterConverters;
		/// <summary>
		/// Maps upper-cased sequence to upper-cased action to the fully wrapped handler; each
		/// sequence/action pair holds at most one handler.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, Action<XElement, ISicsMessage>>> registeredHandlers = new Dictionary<string, Dictionary<string, Action<XElement, ISicsMessage>>>();
		private readonly ILogger logger;
		private readonly bool ignoreUnhandled;
		private readonly bool throwOnHandlerError;

		static IcqlDispatcher()
		{
			// Order matters: WrapWithResultHandling takes the first entry whose Type accepts the
			// method's return type, so earlier handlers win when several match.
			IcqlDispatcher.ResultHandlers = new IResultHandler[]
			{
				new IcqlMessageResultHandler(),
				new SicsMessageResultHandler(),
				new XElementResultHandler(),
			};

			// Likewise searched in order; the first converter able to turn an XElement into the
			// handler's first parameter type is used.
			IcqlDispatcher.ParameterConverters = new IParameterConverter[]
			{
				new XElementToIcqlMessageParameterConverter(),
				new XElementToXElementParameterConverter(),
			};

			Type type = typeof(IcqlDispatcher);
			var bindingFlags = BindingFlags.NonPublic | BindingFlags.Static;
			// The lookup is by method name, so renaming CreateHandlerGeneric or
			// CreateHandlerWithReturnGeneric without updating these lines leaves the fields null
			// and breaks every registration.
			IcqlDispatcher.CreateHandlerGenericMethod = type.GetMethod(nameof(IcqlDispatcher.CreateHandlerGeneric), bindingFlags);
			IcqlDispatcher.CreateHandlerWithReturnGenericMethod = type.GetMethod(nameof(IcqlDispatcher.CreateHandlerWithReturnGeneric), bindingFlags);
		}

		/// <summary>
		/// ignoreUnhandled downgrades unknown sequence and action reports from error to debug;
		/// throwOnHandlerError makes IterateIcql rethrow instead of logging and moving on to the
		/// next action.
		/// </summary>
		public IcqlDispatcher(ILogger logger, bool ignoreUnhandled = false, bool throwOnHandlerError = false)
		{
			if (logger is null)
			{
				throw new ArgumentNullException(nameof(logger));
			}

			this.logger = new LoggerDecorator(logger, str => "[IcqlDispatcher] " + str);
			this.ignoreUnhandled = ignoreUnhandled;
			this.throwOnHandlerError = throwOnHandlerError;
		}

		/// <summary>
		/// A RawIcqlHandlerAttribute names its sequence and action explicitly; any other attribute
		/// takes them from the type passed in, which AutoRegisterHandler supplies as the method's
		/// first parameter type.
		/// </summary>
		public static void GetSequenceAndAction(IcqlHandlerAttribute attribute, Type type, out string sequence, out string action)
		{
			if (attribute is RawIcqlHandlerAttribute rawIcqlHandlerAttribute)
			{
				sequence = rawIcqlHandlerAttribute.Sequence;
				action = rawIcqlHandlerAttribute.Action;
			}
			else
			{
				IcqlMessage.GetSequenceAndAction(type, out sequence, out action);
			}
		}

		/// <summary>
		/// Walks the type and then each base type in turn. Private methods declared on a base class
		/// are not returned by GetMethods on the derived type, so the walk is what reaches them.
		/// </summary>
		public static IEnumerable<KeyValuePair<MethodInfo, T>> GetMethodsWithCustomAttribute<T>(
			Type type)
			where T : Attribute
		{
			do
			{
				var methodInfos = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

				foreach (var methodInfo in methodInfos)
				{
					var customAttribute = IcqlDispatcher.GetCustomAttribute<T>(methodInfo);
					if (customAttribute is null)
					{
						continue;
					}
					yield return new KeyValuePair<MethodInfo, T>(methodInfo, customAttribute);
				}

				type = type.BaseType;
			} while (type != null);
		}

		/// <summary>
		/// Returns the first attribute of type T, including inherited ones and subclasses of T, or
		/// null when there is none.
		/// </summary>
		public static T GetCustomAttribute<T>(ICustomAttributeProvider provider)
			where T : Attribute
		{
			return provider
				.GetCustomAttributes(true)
				.OfType<T>()
				.FirstOrDefault();
		}

		/// <summary>
		/// Invoked only through reflection from CreateHandler. It binds handlerMethod to obj as a
		/// delegate typed on T, then adapts it to the untyped Action&lt;object, ISicsMessage&gt;
		/// signature by casting the message to T on each call.
		/// </summary>
		[Obfuscation(Exclude = true)]
		private static Action<object, ISicsMessage> CreateHandlerGeneric<T>(
			ParameterInfo[] parameters,
			MethodInfo handlerMethod,
			object obj)
		{
			return IcqlDispatcher.CreateHandlerByParameters<Action<object, ISicsMessage>>(
				parameters,
				() =>
				{
					var handler = handlerMethod.CreateDelegate<Action<T>>(obj);
					return (object message, ISicsMessage sicsMessage) => handler((T)message);
				},
				() =>
				{
					var handler = handlerMethod.CreateDelegate<Action<T, ISicsMessage>>(obj);
					return (object message, ISicsMessage sicsMessage) => handler((T)message, sicsMessage);
				});
		}

		/// <summary>
		/// Same as CreateHandlerGeneric for methods with a return value; the result is boxed to
		/// object so WrapWithResultHandling can treat every return type alike.
		/// </summary>
		[Obfuscation(Exclude = true)]
		private static Func<object, ISicsMessage, object> CreateHandlerWithReturnGeneric<T, TReturnType>(
			ParameterInfo[] parameters,
			MethodInfo handlerMethod,
			object obj)
		{
			return IcqlDispatcher.CreateHandlerByParameters<Func<object, ISicsMessage, object>>(
				parameters,
				() =>
				{
					var handler = handlerMethod.CreateDelegate<Func<T, TReturnType>>(obj);
					return (object message, ISicsMessage sicsMessage) => handler((T)message);
				},
				() =>
				{
					var handler = handlerMethod.CreateDelegate<Func<T, ISicsMessage, TReturnType>>(obj);
					return (object message, ISicsMessage sicsMessage) => handler((T)message, sicsMessage);
				});
		}

		/// <summary>
		/// Accepted shapes are (message) and (message, ISicsMessage). The second parameter must be
		/// exactly ISicsMessage, because an equality test is used rather than assignability. Zero
		/// or more than two parameters throw at registration.
		/// </summary>
		private static T CreateHandlerByParameters<T>(
			ParameterInfo[] parameters,
			Func<T> createHandlerWithOneParameter,
			Func<T> createHandlerWithTwoParameters)
		{
			if (parameters.Length == 1)
			{
				return createHandlerWithOneParameter();
			}
			else if (parameters.Length == 2)
			{
				if (parameters[1].ParameterType == typeof(ISicsMessage))
				{
					return createHandlerWithTwoParameters();
				}

				throw new IcqlDispatcherRegistrationException("The method's 2nd parameter must be of type 'ISicsMessage'.");
			}
			else if (parameters.Length >= 1)
			{
				throw new IcqlDispatcherRegistrationException("The method must not have more than 2 parameters.");
			}
			else
			{
				throw new IcqlDispatcherRegistrationException("The method must have at least 1 parameter");
			}
		}

		/// <summary>
		/// Throws NotAuthorizedException on failure and returns normally on success.
		/// RequiresSentByTarget takes precedence over Rights, and a handler with neither is let
		/// through with only a debug log.
		/// </summary>
		private void EnsureAuthorization(
			MethodInfo handlerMethod,
			IsAuthorizedCallback isAuthorized,
			IsAuthorizedTargetCallback isAuthorizedTarget,
			IIcqlHandlerAttribute handlerAttribute,
			ISicsMessage message)
		{
			string prefix = $"[EnsureAuthorization] IcqlHandler '{handlerMethod.Name}'";

			if (handlerAttribute.RequiresSentByTarget)
			{
				logger.LogDebug($"{prefix} requires the message to be sent by a target.");
				// A target message must carry no session and a non-empty upgrade code; otherwise
				// it is rejected before the target callback is even asked.
				if (message.Session != Guid.Empty || message.UpgradeCode == Guid.Empty)
				{
					throw new NotAuthorizedException($"{prefix} failed to authorize. Message sent by '{message.Callback_Routing_Key}'", message.Id, AuthorizationResult.NotSentByTarget);
				}

				var authorizationResult = isAuthorizedTarget(message);
				if (authorizationResult.IsAuthorized())
				{
					logger.LogDebug($"{prefix} successfully authorized.");
				}
				else
				{
					throw new NotAuthorizedException($"{prefix} failed to authorize.", message.Id, authorizationResult);
				}
			}
			else if (handlerAttribute.Rights.Length > 0)
			{
				logger.LogDebug($"{prefix} requires rights: {string.Join(", ", handlerAttribute.Rights)}.");
				var authorizationResult = isAuthorized(handlerAttribute.Rights, message, out var missingRights);
				if (authorizationResult.IsAuthorized())
				{
					logger.LogDebug($"{prefix} successfully authorized.");
				}
				else
				{
					throw new NotAuthorizedException($"{prefix} failed to authorize.", message.Id, authorizationResult, missingRights?.ToArray());
				}
			}
			else
			{
				logger.LogDebug($"{prefix} does not have a primary right.");
			}
		}

		private Action<object, ISicsMessage> CreateHandler(
			Type firstParameterType,
			ParameterInfo[] parameters,
			MethodInfo handlerMethod,
			object obj)
		{
			// Closes CreateHandlerGeneric over the first parameter type, for example T = a
			// concrete IcqlMessage subclass, and invokes it statically (null target) to obtain the
			// adapted delegate.
			return (Action<object, ISicsMessage>)IcqlDispatcher.CreateHandlerGenericMethod
				.MakeGenericMethod(firstParameterType)
				.Invoke(null, new object[] { parameters, handlerMethod, obj });
		}

		private Func<object, ISicsMessage, object> CreateHandlerWithReturn(
			Type firstParameterType,
			ParameterInfo[] parameters,
			MethodInfo handlerMethod,
			object obj)
		{
			// Closes over both the parameter type and handlerMethod.ReturnType, so the typed Func
			// matches the method signature exactly.
			return (Func<object, ISicsMessage, object>)IcqlDispatcher.CreateHandlerWithReturnGenericMethod
				.MakeGenericMethod(firstParameterType, handlerMethod.ReturnType)
				.Invoke(null, new object[] { parameters, handlerMethod, obj });
		}

		/// <summary>
		/// The returned delegate authorizes per call against the ISicsMessage, and only invokes
		/// handler after EnsureAuthorization returns without throwing.
		/// </summary>
		private Action<object, ISicsMessage> WrapWithAuthorization(
			MethodInfo handlerMethod,
			IsAuthorizedCallback isAuthorized,
			IsAuthorizedTargetCallback isAuthorizedTarget,
			IIcqlHandlerAttribute handlerAttribute,
			Action<object, ISicsMessage> handler)
		{
			return (object icql, ISicsMessage sicsMessage) =>
			{
				this.EnsureAuthorization(
					handlerMethod,
					isAuthorized,
					isAuthorizedTarget,
					handlerAttribute,
					sicsMessage);

				handler(icql, sicsMessage);
			};
		}

		private Action<object, ISicsMessage> WrapWithResultHandling(Type returnType, Func<object, ISicsMessage, object> handler, SendAnswerCallback sendAnswer)
		{
			// The result handler is chosen once, at registration, from the declared return type. A
			// method returning a type that no entry accepts fails registration with the message
			// below.
			var resultHandler = IcqlDispatcher.ResultHandlers
				.FirstOrDefault(h => h.Type.IsAssignableFrom(returnType));
			if (resultHandler != null)
			{
				return (icql, sicsMessage) =>
				{
					var result = handler(icql, sicsMessage);
					// A null result sends no answer at all.
					if (!(result is null))
					{
						resultHandler.Handle(result, sicsMessage, sendAnswer);
					}
				};
			}

			throw new IcqlDispatcherRegistrationException("The return type must be either void or derived from one of the types: " +
				string.Join(", ",
					IcqlDispatcher.ResultHandlers.Select(h => h.Type.Name)));
		}

		/// <summary>
		/// Void methods skip result handling and the answer on authorization failure. A
		/// NotAuthorizedException from them is therefore only logged by WrapWithExceptionHandling,
		/// and no answer is sent. Methods with a return value cannot be registered without
		/// sendAnswer.
		/// </summary>
		private Action<object, ISicsMessage> CreateHandler(MethodInfo handlerMethod, Type firstParameterType, ParameterInfo[] parameters, object obj, IsAuthorizedCallback isAuthorized, IsAuthorizedTargetCallback isAuthorizedTarget, IIcqlHandlerAttribute handlerAttribute, SendAnswerCallback sendAnswer = null)
		{
			if (handlerMethod.ReturnType == IcqlDispatcher.VoidType)
			{
				var handler = this.CreateHandler(firstParameterType, parameters, handlerMethod, obj);

				return this.WrapWithAuthorization(handlerMethod, isAuthorized, isAuthorizedTarget, handlerAttribute, handler);
			}
			else
			{
				if (sendAnswer != null)
				{
					var handler = this.CreateHandlerWithReturn(firstParameterType, parameters, handlerMethod, obj);
					return this.WrapWithSendAnswer(handlerMethod, handler, sendAnswer, isAuthorized, isAuthorizedTarget, handlerAttribute);
				}

				throw new IcqlDispatcherRegistrationException("Creating icql handler methods with return type requires a sendAnswer handler.");
			}
		}

		/// <summary>
		/// Wrapping order matters: result handling sits innermost, authorization around it so the
		/// method never runs unauthorized, and the NotAuthorizedException handler outermost so it
		/// can see authorization failures.
		/// </summary>
		private Action<object, ISicsMessage> WrapWithSendAnswer(
			MethodInfo handlerMethod,
			Func<object, ISicsMessage, object> handlerFunction,
			SendAnswerCallback sendAnswer,
			IsAuthorizedCallback isAuthorized,
			IsAuthorizedTargetCallback isAuthorizedTarget,
			IIcqlHandlerAttribute handlerAttribute)
		{
			var handler = this.WrapWithResultHandling(handlerMethod.ReturnType, handlerFunction, sendAnswer);
			handler = this.WrapWithAuthorization(handlerMethod, isAuthorized, isAuthorizedTarget, handlerAttribute, handler);
			return this.WrapWithAuthorizationExceptionHandling(handler, sendAnswer);
		}

		private Action<object, ISicsMessage> WrapWithAuthorizationExceptionHandling(
			Action<object, ISicsMessage> handler,
			SendAnswerCallback sendAnswer)
		{
			return (object icql, ISicsMessage sicsMessage) =>
			{
				try
				{
					handler(icql, sicsMessage);
				}
				catch (NotAuthorizedException ex)
				{
					// Answers the sender with the authorization result and missing rights before
					// rethrowing. The rethrown exception is then caught and logged by the
					// NotAuthorizedException branch of WrapWithExceptionHandling, so it does not
					// reach IterateIcql.
					sendAnswer(MsgCommand_Publish.CreateAnswer(sicsMessage, new NotAuthorizedMessage
					{
						Result = ex.Result,
						MissingRights = ex.MissingRights.ToList()
					}.ToIcql()));
					throw;
				}
			};
		}

		/// <summary>
		/// InitializePrimaryRight must run before the handler is built, because EnsureAuthorization
		/// later reads the attribute's Rights.
		/// </summary>
		private Action<XElement, ISicsMessage> CreateHandler(object target, MethodInfo handlerMethod, IcqlHandlerAttribute attribute, IcqlHandlerClassAttribute classAttribute, IsAuthorizedCallback isAuthorized, IsAuthorizedTargetCallback isAuthorizedTarget, ExceptionOccuredCallback exceptionOccured, SendAnswerCallback sendAnswer, out Type firstParameterType)
		{
			var parameters = handlerMethod.GetParameters();
			if (parameters.Length >= 1)
			{
				firstParameterType = parameters[0].ParameterType;
				attribute.InitializePrimaryRight(classAttribute);
				var handler = this.CreateHandler(handlerMethod, firstParameterType, parameters, target, isAuthorized, isAuthorizedTarget, attribute, sendAnswer);
				return this.WrapWithParameterConversionAndExceptionHandling(firstParameterType, handlerMethod.Name, handler, exceptionOccured);
			}
			else
			{
				throw new IcqlDispatcherRegistrationException("The method must have at least 1 parameter");
			}
		}

		private Action<object, ISicsMessage> WrapWithParameterConversion(Type firstParameterType, Action<object, ISicsMessage> handler)
		{
			// The converter is chosen at registration; a missing one makes the method fail to
			// register rather than fail on the first message.
			var parameterConverter = IcqlDispatcher.ParameterConverters
									.FirstOrDefault(c => c.CanConvert(IcqlDispatcher.XElementType, firstParameterType));

			if (parameterConverter != null)
			{
				return (object icql, ISicsMessage sicsMessage) =>
				{
					handler(parameterConverter.Convert(icql, firstParameterType), sicsMessage);
				};
			}
			else
			{
				throw new IcqlDispatcherRegistrationException($"There is no {nameof(IParameterConverter)} registered that can convert '{IcqlDispatcher.XElementType.Name}' to the parameter type '{firstParameterType.Name}'.");
			}
		}

		private Action<XElement, ISicsMessage> WrapWithExceptionHandling(
			string handlerName,
			Action<object, ISicsMessage> handler,
			ExceptionOccuredCallback exceptionOccured = null)
		{
			// Catches every exception from conversion, authorization and the handler itself, so
			// one failing action does not stop IterateIcql from processing the remaining actions.
			return (XElement icql, ISicsMessage sicsMessage) =>
			{
				try
				{
					handler(icql, sicsMessage);
				}
				catch (NotAuthorizedException ex)
				{
					var errorMessage = $"[MID={ex.MessageId}] Not authorized in Handler '{handlerName}'. Result: '{ex.Result}' for Username '{sicsMessage.Username}'";
					// Missing rights are listed only for InsufficientRights; exceptionOccured is
					// not invoked for authorization failures.
					if (ex.Result == AuthorizationResult.InsufficientRights)
					{
						errorMessage += $" Missing rights: {string.Join(", ", ex.MissingRights)}";
					}

					this.logger.LogException(ex, errorMessage, LogEntryLevel.Error);
				}
				catch (Exception ex)
				{
					this.logger.LogException(ex, $"[MID={sicsMessage.Id}] Error handling message in Handler '{handlerName}'.", LogEntryLevel.Error);
					exceptionOccured?.Invoke(handlerName, ex);
				}
			};
		}

		private Action<XElement, ISicsMessage> WrapWithParameterConversionAndExceptionHandling(
			Type firstParameterType,
			string handlerName,
			Action<object, ISicsMessage> handler,
			ExceptionOccuredCallback exceptionOccured = null)
		{
			handler = this.WrapWithParameterConversion(firstParameterType, handler);
			return this.WrapWithExceptionHandling(handlerName, handler, exceptionOccured);
		}

		public bool TryParse(ISicsMessage message)
		{
			// The tag test is case-insensitive, so a tag such as "x-icql" also matches. Messages
			// that are not MsgCommand_Publish, or whose tag lacks the text, return false without
			// being parsed.
			if (message is MsgCommand_Publish publish && (publish as SicsMessage)?.Tag?.ToUpper().Contains("ICQL") == true)
			{
				this.Parse(publish);

				return true;
			}

			return false;
		}

		public void Parse(MsgCommand_Publish message)
		{
			var messageLogger = new LoggerDecorator(this.logger, (logString) => $"[MID={message.Id}] {logString}");

			messageLogger.LogDebug("Parsing message.");

			string xml = message.BodyToString();
			XElement icql = null;

			// Any parse failure, not only XmlException, is rethrown as IcqlParseException with the
			// original as inner exception.
			try
			{
				icql = XElement.Parse(xml);
			}
			catch (Exception ex)
			{
				throw new IcqlParseException("Unable to parse ICQL.", ex);
			}

			// The root element's local name is compared upper-cased, so <icql> and <ICQL> are both
			// accepted.
			if (icql.Name.LocalName.ToUpper() != "ICQL")
			{
				throw new IcqlParseException("ICQL node not found.");
			}

			this.IterateIcql(icql, message, messageLogger);
		}

		public bool CanHandle(MsgCommand_Publish message)
		{
			try
			{
				// Only XmlException is translated here; exceptions from the XElement overload,
				// such as more than one sequence, pass through unchanged.
				return this.CanHandle(XElement.Parse(message.BodyToString()));
			}
			catch (XmlException ex)
			{
				throw new IcqlParseException("Unable to parse ICQL.", ex);
			}
		}

		private bool CanHandle(XElement icql)
		{
			// CanHandle accepts exactly one sequence element and reports only whether that
			// sequence is registered, not any of its actions.
			if (icql.Elements().Count() > 1)
			{
				throw new InvalidOperationException("icql has more than one sequence");
			}

			var sequenceNode = icql.Elements().First();
			return this.registeredHandlers.TryGetValue(sequenceNode.Name.LocalName.ToUpper(), out _);
		}

		private void IterateIcql(XElement icql, ISicsMessage message, ILogger messageLogger)
		{
			// A body may hold several sequences, each with several actions; every action runs in
			// document order against the same ISicsMessage.
			foreach (var sequenceNode in icql.Elements())
			{
				if (this.registeredHandlers.TryGetValue(sequenceNode.Name.LocalName.ToUpper(), out var actionHandlers))
				{
					foreach (var actionNode in sequenceNode.Elements())
					{
						if (actionHandlers.TryGetValue(actionNode.Name.LocalName.ToUpper(), out var action))
						{
							messageLogger.LogDebug($"Handling Sequence '{sequenceNode.Name.LocalName}', Action '{actionNode.Name.LocalName}'");

							try
							{
								// The action element must contain exactly one child element; with
								// none or several, Single throws and the catch below applies.
								// Handlers built by this class already catch their own exceptions,
								// so this catch mainly sees that case and handlers registered
								// through Register(string, string, ...).
								action(actionNode.Elements().Single(), message);
							}
							catch (Exception ex)
							{
								if (this.throwOnHandlerError)
								{
									throw;
								}

								messageLogger.LogException(ex);
								messageLogger.LogDebug($"Finished handling Sequence '{sequenceNode.Name.LocalName}', Action '{actionNode.Name.LocalName}'");
							}
						}
						else
						{
							if (!this.ignoreUnhandled)
							{
								messageLogger.LogError("Unknown action: " + actionNode.Name);
							}
							else
							{
								messageLogger.LogDebug("Ignoring unknown action: " + actionNode.Name);
							}
						}
					}
				}
				else
				{
					if (!this.ignoreUnhandled)
					{
						messageLogger.LogError("Unknown sequence: " + sequenceNode.Name);
					}
					else
					{
						messageLogger.LogDebug("Ignoring unknown sequence: " + sequenceNode.Name);
					}
				}
			}
		}

		/// <summary>
		/// Registers a typed handler with no authorization step. The action name doubles as the
		/// handler name in exception logs.
		/// </summary>
		public void Register<T>(Action<T, ISicsMessage> handler, ExceptionOccuredCallback exceptionOccured = null)
			where T : IcqlMessage, new()
		{
			IcqlMessage.GetSequenceAndAction<T>(out var sequence, out var action);

			var actionWithErrorHandling = this.WrapWithParameterConversionAndExceptionHandling(typeof(T), action, (icql, sicsMessage) =>
			{
				// The XElement is converted to T by the first matching converter before this cast
				// runs.
				handler((T)icql, sicsMessage);
			}, exceptionOccured);

			this.Register(sequence, action, actionWithErrorHandling);
		}

		/// <summary>
		/// Keys are upper-cased here and in every lookup, so matching is case-insensitive. A
		/// duplicate pair throws IcqlParseException, but the sequence entry created just before it
		/// remains.
		/// </summary>
		public void Register(string sequence, string action, Action<XElement, ISicsMessage> handler)
		{
			sequence = sequence.ToUpper();
			action = action.ToUpper();

			if (!this.registeredHandlers.TryGetValue(sequence, out var actionHandlers))
			{
				actionHandlers = new Dictionary<string, Action<XElement, ISicsMessage>>();
				this.registeredHandlers.Add(sequence, actionHandlers);
			}

			if (actionHandlers.ContainsKey(action))
			{
				throw new IcqlParseException("Sequence/Action combination already registered: " + sequence + "/" + action);
			}

			actionHandlers.Add(action, handler);
		}

		/// <summary>
		/// Fallback used when AutoRegister gets no isAuthorized callback: every rights check
		/// succeeds and no rights are reported missing.
		/// </summary>
		private AuthorizationResult DefaultIsAuthorizedCallback(string[] rightPaths, ISicsMessage message, out IEnumerable<string> missingRights)
		{
			missingRights = null;
			return AuthorizationResult.Success;
		}

		/// <summary>
		/// Registers every method of obj carrying IcqlHandlerAttribute. Returns false if any method
		/// failed with an ordinary exception, which is logged. An
		/// IcqlDispatcherRegistrationException propagates and stops the scan, and methods
		/// registered before it stay registered.
		/// </summary>
		public bool AutoRegister(object obj, SendAnswerCallback sendAnswer,
			ExceptionOccuredCallback exceptionOccured = null,
			IsAuthorizedCallback isAuthorized = null,
			IsAuthorizedTargetCallback isAuthorizedTarget = null)
		{
			if (obj is null) throw new ArgumentNullException(nameof(obj));
			if (isAuthorized is null) isAuthorized = this.DefaultIsAuthorizedCallback;
			if (isAuthorizedTarget is null) isAuthorizedTarget = this.DefaultIsAuthorizedTargetCallback;
			var type = obj.GetType();
			// Without a class attribute, IcqlHandlerClassAttribute.Default is passed to
			// InitializePrimaryRight for every method.
			var classAttribute = type.GetCustomAttribute<IcqlHandlerClassAttribute>() ?? IcqlHandlerClassAttribute.Default;
			bool hadErrors = false;
			foreach (var pair in IcqlDispatcher.GetMethodsWithCustomAttribute<IcqlHandlerAttribute>(type))
			{
				if (!this.AutoRegisterHandler(obj, pair.Key, pair.Value, classAttribute, isAuthorized, isAuthorizedTarget, sendAnswer, exceptionOccured))
				{
					hadErrors = true;
				}
			}

			return !hadErrors;
		}

		/// <summary>
		/// Fallback when no target callback is given: any message that passes the session and
		/// upgrade-code test in EnsureAuthorization is accepted.
		/// </summary>
		private AuthorizationResult DefaultIsAuthorizedTargetCallback(ISicsMessage message)
		{
			return AuthorizationResult.Success;
		}

		private bool AutoRegisterHandler(object obj, MethodInfo handlerMethod, IcqlHandlerAttribute attribute, IcqlHandlerClassAttribute classAttribute, IsAuthorizedCallback isAuthorized, IsAuthorizedTargetCallback isAuthorizedTarget, SendAnswerCallback sendAnswer, ExceptionOccuredCallback exceptionOccured)
		{
			try
			{
				var handler = this.CreateHandler(obj, handlerMethod, attribute, classAttribute, isAuthorized, isAuthorizedTarget, exceptionOccured, sendAnswer, out var firstParameterType);
				// The sequence and action come from the attribute or the first parameter type, so
				// two methods with the same message type and no explicit names collide in
				// Register.
				IcqlDispatcher.GetSequenceAndAction(attribute, firstParameterType, out var sequence, out var action);
				this.Register(sequence, action, handler);
				return true;
			}
			catch (Exception ex)
			{
				this.logger.LogException(ex);
				// Registration-rule violations are rethrown to the caller; other failures, such as
				// a duplicate pair, only mark the result as false.
				if (ex is IcqlDispatcherRegistrationException)
				{
					throw;
				}
			}

			return false;
		}
	}
}
