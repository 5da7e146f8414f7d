// Stand-in for the ReactiveUI.Fody weaver.
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;

public class ModuleWeaver : BaseModuleWeaver
{
    public override IEnumerable<string> GetAssembliesForScanning() => new[] { "ReactiveUI" };

    /// <summary>
    /// Only [Reactive] properties are rewritten here; the real ReactiveUI.Fody weaver also rewrites
    /// [ObservableAsProperty] ones.
    /// </summary>
    public override void Execute()
    {
        var raise = ModuleDefinition.ImportReference(FindTypeDefinition("ReactiveUI.IReactiveObjectExtensions")
            .Methods.Single(m => m.Name == "RaiseAndSetIfChanged"));
        foreach (var property in ModuleDefinition.GetTypes().SelectMany(t => t.Properties)
            .Where(p => p.CustomAttributes.Any(a => a.AttributeType.Name == "ReactiveAttribute")))
        {
            var call = new GenericInstanceMethod(raise) { GenericArguments = { property.DeclaringType, property.PropertyType } };
            var il = property.SetMethod.Body.GetILProcessor();
            il.Body.Instructions.Clear();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldflda, property.DeclaringType.Fields.Single(f => f.Name == $"<{property.Name}>k__BackingField"));
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Ldstr, property.Name);
            il.Emit(OpCodes.Call, call);
            il.Emit(OpCodes.Pop);
            il.Emit(OpCodes.Ret);
        }
    }
}
