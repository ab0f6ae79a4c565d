-- Parses the effect tables' argument strings into the C# value classes (AtkValues, HurtValues,
-- MoveValues), whose ToString writes the same text back. Values are bare words: {attack,{1},2,3,}

-- Reads a comma list up to the closing brace into a table of strings and nested tables.
local function parseList(str, pos)
	local list = {}
	local token = ""
	local function push()
		token = token:match("^%s*(.-)%s*$")
		if token ~= "" then
			list[#list + 1] = token
		end
		token = ""
	end
	while pos <= #str do
		local c = str:sub(pos, pos)
		if c == "{" then
			list[#list + 1], pos = parseList(str, pos + 1)
		elseif c == "}" then
			break
		elseif c == "," then
			push()
		else
			token = token .. c
		end
		pos = pos + 1
	end
	push()
	return list, pos
end

-- "x" is one value, {x,y} several.
local function tableValue(item)
	local value = TableValue.New()
	if type(item) == "table" then
		for _, v in ipairs(item) do
			value:AddValue(v)
		end
	else
		value:AddValue(item)
	end
	return value
end

-- {name,{data,...},maxRoundTime,attackPoint,atkValue,...},...
function ParseAtkArgsString(str)
	local values = AtkValues.New()
	for _, item in ipairs(parseList(str, 1)) do
		local atk = AtkValue.New()
		atk:SetAnitamtionName(item[1])
		if type(item[2]) == "table" then
			for _, data in ipairs(item[2]) do
				atk:AddDatas(tableValue(data))
			end
			atk:SetMaxRoundTime(item[3])
			atk:SetAtkPoint(item[4])
			for i = 5, #item do
				atk:AddAtkValues(tableValue(item[i]))
			end
		end
		values:AddValue(atk)
	end
	return values
end

-- {id,last[,bone]},...
function ParseHurtArgsString(str)
	local values = HurtValues.New()
	for _, item in ipairs(parseList(str, 1)) do
		local hurt = HurtValue.New()
		hurt:SetID(item[1])
		hurt:SetLast(item[2])
		if item[3] then
			hurt:SetBone(item[3])
		end
		values:AddValue(hurt)
	end
	return values
end

-- x, or {value,...} where each value is x or {x,y}; nil for an empty field.
function ParseMoveArgsString(str)
	local values = MoveValues.New()
	local item = parseList(str, 1)[1]
	if type(item) == "table" then
		for _, v in ipairs(item) do
			values:AddValue(tableValue(v))
		end
	elseif item then
		values:AddValue(tableValue(item))
	else
		return nil
	end
	return values
end
