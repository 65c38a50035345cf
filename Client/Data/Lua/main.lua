-- The main menu's activity script. The activities come from the server as JSON text:
-- {"activities":[{"id":"...","type":"...","serialNumber":1,"canReceive":true}, ...]}.

-- The activities of the data, each as {id, type, canReceive}.
local function readActivities()
  local activities = {}
  for item in string.gmatch(getActivityJson(), "{[^{}]*}") do
    local id = string.match(item, '"id"%s*:%s*"([^"]*)"')
    if id then
      table.insert(activities, {
        id = id,
        type = string.match(item, '"type"%s*:%s*"([^"]*)"') or "",
        canReceive = string.match(item, '"canReceive"%s*:%s*true') ~= nil
      })
    end
  end
  return activities
end

-- Called by the main menu when new activity data arrives: the tip shows while an award waits.
function judgeActivityTip()
  for _, activity in ipairs(readActivities()) do
    if activity.canReceive then
      showActivityTip(true)
      return
    end
  end
  showActivityTip(false)
end

-- Called when the activity screen shows: one line per activity.
function Start()
  for i, activity in ipairs(readActivities()) do
    local state = activity.canReceive and _("可领取") or _("未达成")
    setActivityLabel("Activity" .. i .. "/Label", activity.type .. " " .. activity.id .. " " .. state)
  end
end
