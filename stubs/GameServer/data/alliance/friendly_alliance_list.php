<html><head><title>alliance/friendly_alliance_list</title></head><body><h1>alliance/friendly_alliance_list</h1><p><a href="/alliance/friendly_alliance_list.php?close=true">Close</a></p></body></html>
