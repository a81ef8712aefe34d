-- The entry script that LuaManager runs: the globals that C# calls.

-- Calls the global function name with the rest; when name (or the global it names) is a table, calls
-- its function named by the next argument.
function MainCall(name, ...)
    local target = name
    if type(name) == "string" then
        target = _G[name]
    end
    if type(target) == "table" then
        local funcName = ...
        return target[funcName](select(2, ...))
    end
    return target(...)
end

-- Calls inst:funcName(...) when the instance has that function.
function ClassCall(inst, funcName, ...)
    local func = inst[funcName]
    if func then
        return func(inst, ...)
    end
end

-- The System.Type of a short Unity type name such as "Text", or nil.
function ClassType(name)
    return Cs.ManualWrap.GetType("UnityEngine.UI." .. name) or Cs.ManualWrap.GetType("UnityEngine." .. name)
end

-- The base of the Lua side of a LuaComponent.
Component = {}

-- A new instance that reads its fields from the module moduleName and holds its LuaComponent.
function Component.New(moduleName, luaComponent)
    local module = Component
    if moduleName ~= "Component" then
        module = require(moduleName)
    end
    return setmetatable({ luaComponent = luaComponent }, { __index = module })
end
