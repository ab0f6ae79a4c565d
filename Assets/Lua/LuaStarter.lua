-- Entry chunk of boot path B. The installer unpacks it into R/Lua (LuaPack_*.7z in StreamingAssets),
-- the hot update may replace it; GameMain_CSharp runs it and calls Main with itself.
StarterVersion = 1

function Main(gameMain)
    LuaMgr.Instance:LaterStart(gameMain.gameObject)
end
