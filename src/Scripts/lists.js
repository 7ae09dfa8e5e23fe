// Fills the region, district, ward and subsector dropdowns of the company and project forms
// once the parent is chosen: regions and districts from api/DataCleaningAPI, wards and
// subsectors from Home/GetWards and Home/GetSubSectors.
(function () {
    function byName(name) { return document.querySelector('select[name="' + name + '"]'); }
    function fill(select, names) {
        if (!select) return;
        var current = select.value;
        select.innerHTML = '<option value="">Please Select</option>';
        names.forEach(function (name) {
            var option = document.createElement('option');
            option.value = option.text = name;
            option.selected = name === current;
            select.appendChild(option);
        });
    }
    function get(url, then) { fetch(url, { credentials: 'same-origin' }).then(function (r) { return r.json(); }).then(then); }
    var region = byName('Region'), district = byName('District'), ward = byName('Ward'), sector = byName('Sector'), subSector = byName('SubSector');
    function districts() {
        get('/api/DataCleaningAPI/GetDistrict', function (r) {
            fill(district, r.data.filter(function (d) { return d.RegionName === region.value; }).map(function (d) { return d.DistrictName; }));
        });
    }
    function wards() {
        get('/Home/GetWards?DistrictName=' + encodeURIComponent(district.value), function (r) { fill(ward, r.map(function (w) { return w.Text; })); });
    }
    if (region) {
        get('/api/DataCleaningAPI/GetRegion', function (r) { fill(region, r.data.map(function (x) { return x.RegionName; })); });
        region.addEventListener('change', districts);
    }
    if (district) district.addEventListener('change', wards);
    if (sector && subSector) sector.addEventListener('change', function () {
        get('/Home/GetSubSectors?SectorName=' + encodeURIComponent(sector.value), function (r) { fill(subSector, r.map(function (s) { return s.Text; })); });
    });
})();
